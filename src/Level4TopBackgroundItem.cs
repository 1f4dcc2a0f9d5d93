/*
 * Scrolls a column of rows + 1 background items downward. Item i is built from prefab i, tilted
 * randomly within ±degree, and has its child Animators started after a random delay under one
 * second. While ReadyToPlay is true, every velocity is zeroed. Otherwise each item moves at
 * velocity and, once below slot -1, is re-tilted and moved to slot rows at a new random x.
 * PositionY splits the camera height into rows bands, and slot i is the centre of band i counted
 * from the bottom. Only three prefabs exist, so rows above 2 overruns backgroundItems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4TopBackgroundItem : MonoBehaviour
{
    // backgroundItem1 prefab
    public GameObject backgroundItem1;

    // backgroundItem2 prefab
    public GameObject backgroundItem2;

    // backgroundItem3 prefab
    public GameObject backgroundItem3;

    // minus and plus degree
    public float degree;

    // backgroundItems
    private GameObject[] backgroundItems;

    // camera's size (width, height)
    private Vector2 cameraSize;

    // sprite sizes
    private Vector2[] spriteSizes;

    // rotation
    private Vector3 Rotation
    {
        get
        {
            // Each read returns a newly drawn angle, so every item and every recycle gets its own
            // tilt.
            return new Vector3(0, 0, Random.Range(-degree, degree));
        }
    }

    // velocity
    public float velocity = -1f;

    // original rotation
    private Quaternion originalRotation;

    // background items
    private GameObject[] items;
    /// <summary>
    /// Holds the Animators found under each item, indexed like items. Start fills it, and
    /// PlayAnimation reads it.
    /// </summary>
    private Animator[][] anims;

    // rows
    public int rows = 2;

    // Start is called before the first frame update
    void Start()
    {
        // get camera's size (width, height)
        float height = Camera.main.orthographicSize * 2f;
        cameraSize = new Vector2(Camera.main.aspect * height, height);

        // set backgroundItems
        backgroundItems = new GameObject[3] { backgroundItem1, backgroundItem2, backgroundItem3 };

        // get size of three background items
        spriteSizes = new Vector2[3] {
            backgroundItem1.GetComponent<SpriteRenderer>().sprite.bounds.size,
            backgroundItem2.GetComponent<SpriteRenderer>().sprite.bounds.size,
            backgroundItem3.GetComponent<SpriteRenderer>().sprite.bounds.size
        };

        // instantiate item
        items = new GameObject[rows + 1];
        anims = new Animator[rows + 1][];
        for (int i = 0; i < rows + 1; i++)
        {
            GameObject item = Instantiate(backgroundItems[i], new Vector3(PositionX(i), PositionY(i), 0f), Quaternion.identity);
            // Instantiate was given Quaternion.identity, so this is identity on every pass. Update
            // restores it before rotating again, so tilts never accumulate.
            originalRotation = item.transform.rotation;
            item.transform.Rotate(Rotation);
            items[i] = item;
            anims[i] = items[i].GetComponentsInChildren<Animator>();
            foreach (Animator animator in anims[i])
            {
                // Animators stay off until PlayAnimation re-enables them after the per-item delay,
                // so the items do not animate in step.
                animator.enabled = false;
            }

            float rand = Random.Range(0f, 1f);
            StartCoroutine(PlayAnimation(i, rand));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            for (int i = 0; i < rows + 1; i++)
            {
                var rigidbody2D = items[i].GetComponent<Rigidbody2D>();
                rigidbody2D.velocity = new Vector2(0, 0);
            }
        }
        else
        {
            for (int i = 0; i < rows + 1; i++)
            {
                var rigidbody2D = items[i].GetComponent<Rigidbody2D>();
                rigidbody2D.velocity = new Vector2(0, velocity);

                // With a height of 10 and rows 2, the slots are -7.5 (i = -1), -2.5, 2.5 and 7.5.
                // Items start at -2.5, 2.5 and 7.5 and jump from below -7.5 to 7.5, a 15-unit
                // cycle that keeps the 5-unit spacing.
                if (items[i].transform.position.y < PositionY(-1))
                {
                    items[i].transform.rotation = originalRotation;
                    items[i].transform.Rotate(Rotation);
                    items[i].transform.position = new Vector3(PositionX(i), PositionY(rows), 0f);
                }
            }
        }
    }

    // camera's x-position
    private float PositionX(int itemIndex)
    {
        // The range keeps the unscaled sprite inside the view horizontally; localScale and tilt
        // are not considered.
        return Random.Range((spriteSizes[itemIndex].x - cameraSize.x) / 2f, (cameraSize.x - spriteSizes[itemIndex].x) / 2f);
    }

    // camera's y-position
    private float PositionY(int i)
    {
        return -cameraSize.y / 2f + cameraSize.y / rows / 2f + cameraSize.y / rows * i;
    }

    // play animation
    private IEnumerator PlayAnimation(int i, float t)
    {
        // t comes from Start in [0, 1] seconds.
        yield return new WaitForSeconds(t);
        foreach (Animator animator in anims[i])
            animator.enabled = true;
    }
}
