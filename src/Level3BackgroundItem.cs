/*
 * Scrolls rows + 1 copies of one background prefab downward in a loop, each with a random x, tilt
 * and scale, and starts their child animations at staggered times. Start creates one copy per row
 * centre, disables its Animators and launches PlayAnimation to enable them after a random delay of
 * up to one second, so the copies animate out of step. Update moves every copy down each frame, or
 * holds them still while GameControl reports ReadyToPlay, and moves a copy that has dropped below
 * the screen to the slot above the top with a fresh scale, tilt and x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3BackgroundItem : MonoBehaviour
{
    public GameObject backgroundItem;

    private Vector2 cameraSize;
    private Vector2 spriteSize;
    private Quaternion originalRotation;
    private GameObject[] items;

    // Animations in each object
    private Animator[][] anims;

    /*
     * Each row for background will just go straight down
     */
    [Range(-1f, 0f)]
    public float velocity = -0.9f;

    public float degree = 30;

    public int rows = 2;
    public float maxScale = 1.25f;

    private float PositionX => Random.Range((spriteSize.x - cameraSize.x) / 2, (cameraSize.x - spriteSize.x) / 2);

    private Vector3 Rotation => new Vector3(0, 0, Random.Range(-degree, degree));

    private Vector2 Scale
    {
        get
        {
            // Largest scale that fits both the camera width and one row's height, capped at
            // maxScale, then a random value from half of it up to it; e.g. a 17.8 by 10 camera, 2
            // rows and a 4 by 3 sprite give min(4.45, 1.67) = 1.67, capped to 1.25, so 0.625 to
            // 1.25.
            float scale = Mathf.Min(cameraSize.x / spriteSize.x, cameraSize.y / rows / spriteSize.y);
            scale = Mathf.Min(scale, maxScale);
            float randScale = Random.Range(scale / 2, scale);
            return new Vector2(randScale, randScale);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Camera cam = Camera.main;
        float camHeight = cam.orthographicSize * 2;
        cameraSize = new Vector2(cam.aspect * camHeight, camHeight);

        SpriteRenderer spriteRenderer = backgroundItem.GetComponent<SpriteRenderer>();
        spriteSize = spriteRenderer.sprite.bounds.size;
        items = new GameObject[rows + 1];
        anims = new Animator[rows + 1][];

        for (int i = 0; i < rows + 1; i++)
        {
            GameObject item = Instantiate(backgroundItem, new Vector3(PositionX, PositionY(i), 0), Quaternion.identity);
            float startTime = Random.Range(0f, 1f);

            //Don't start the animation yet
            anims[i] = item.GetComponentsInChildren<Animator>();
            foreach(Animator anim in anims[i])
            {
                anim.enabled = false;
            }
            //Start animation after random seconds
            StartCoroutine(PlayAnimation(i, startTime));

            //Transform logic
            originalRotation = item.transform.rotation;
            item.transform.localScale = Scale;
            item.transform.Rotate(Rotation);

            items[i] = item;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            for (int i = 0; i < rows + 1; i++)
            {
                Rigidbody2D rigidbody = items[i].GetComponent<Rigidbody2D>();
                rigidbody.velocity = new Vector2(0, 0);
            }
            return;
        }

        for (int i = 0; i < rows + 1; i++)
        {
            Rigidbody2D rigidbody = items[i].GetComponent<Rigidbody2D>();
            rigidbody.velocity = new Vector2(0, velocity);

            // Below PositionY(-1) the copy is a full row under the screen, so moving it to
            // PositionY(rows) happens out of sight.
            if (rigidbody.position.y < PositionY(-1))
            {
                items[i].transform.localScale = Scale;
                items[i].transform.rotation = originalRotation;
                items[i].transform.Rotate(Rotation);
                items[i].transform.position = new Vector3(PositionX, PositionY(rows), 0);
            }
        }
    }

    float PositionY(int i)
    {
        return -cameraSize.y / 2 + cameraSize.y / rows / 2 + cameraSize.y / rows * i;
    }

    IEnumerator PlayAnimation(int i, float t)
    {
        yield return new WaitForSeconds(t);
        foreach(Animator anim in anims[i])
        {
            anim.enabled = true;
        }
    }
}
