/*
 * Keeps one background object rising from below the view, alternating between two prefabs. While
 * GameControl.instance.ReadyToPlay is true, the item is held still and snapped back below the
 * bottom edge if it has drifted up. Otherwise it gets the stored velocity. Once OutOfBound reports
 * it past the top or either side, it is destroyed and replaced by the other prefab with a fresh
 * random velocity. Positions come from the camera size and the sprite sizes cached in Start,
 * treating the view as centred on the world origin.
 */
using UnityEngine;

public class Level4BottomEnemy : MonoBehaviour
{
    // prefab
    public GameObject backgroundItem1;

    // prefab
    public GameObject backgroundItem2;

    // minus and plus degree
    public float degree;

    // camera's size (width, height)
    private Vector2 cameraSize;

    // size of both background items
    private Vector2[] spriteSizes;

    // original rotation
    private Quaternion originalRotation;

    // initial velocity
    private Vector2 velocity;

    // active item index
    private int activeIndex;

    // background item
    private GameObject item;

    // scale
    public float scale = 1.2f;

    // Start is called before the first frame update
    void Start()
    {
        // get camera's size (width, height)
        float height = Camera.main.orthographicSize * 2f;
        // An orthographic camera's visible width is aspect × height, both in world units.
        cameraSize = new Vector2(Camera.main.aspect * height, height);

        // get size of two background items
        spriteSizes = new Vector2[2] {
            backgroundItem1.GetComponent<SpriteRenderer>().sprite.bounds.size,
            backgroundItem2.GetComponent<SpriteRenderer>().sprite.bounds.size,
        };

        // initial velocity
        velocity = new Vector2(0f, Random.Range(0.8f, 1.6f));

        // The first item always comes from the first prefab, which matches activeIndex's default
        // of 0.
        item = Instantiate(backgroundItem1, new Vector3(PositionX(0), PositionY(0), 0f), Quaternion.identity);
        item.transform.localScale = new Vector3(scale, scale, scale);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            if (!OutOfBound())
            {
                // The threshold uses 0.45 of the unscaled sprite height, while a spawn sits a full
                // half scaled height below the edge. With a scale of 1.2, a spawn sits at -h/2 -
                // 0.6·sy, below the threshold of -h/2 - 0.45·sy, so a freshly placed item is not
                // moved again.
                if (item.transform.position.y > -cameraSize.y / 2f - (9f / 10f * spriteSizes[0].y) / 2f)
                {
                    item.transform.position = new Vector3(PositionX(0), PositionY(0), 0f);
                }
            }

            // The velocity is zeroed every ready frame so the body does not keep moving under
            // physics.
            var rigidbody2D = item.GetComponent<Rigidbody2D>();
            rigidbody2D.velocity = new Vector2(0, 0);
        }
        else
        {
            var rigidbody2D = item.GetComponent<Rigidbody2D>();
            rigidbody2D.velocity = velocity;

            if (OutOfBound())
            {
                Destroy(item.gameObject);
                // Prefab 0 is followed by prefab 1 with a small rightward drift of 0–0.5. Prefab 1
                // is followed by prefab 0, moving straight up.
                if (activeIndex == 0)
                {
                    item = Instantiate(backgroundItem2, new Vector3(PositionX(1), PositionY(1), 0f), Quaternion.identity);
                    item.transform.localScale = new Vector3(scale, scale, scale);
                    activeIndex = 1;
                    velocity = new Vector2(Random.Range(0f, 0.5f), Random.Range(0.8f, 1.6f));
                }
                else
                {
                    item = Instantiate(backgroundItem1, new Vector3(PositionX(0), PositionY(0), 0f), Quaternion.identity);
                    item.transform.localScale = new Vector3(scale, scale, scale);
                    activeIndex = 0;
                    velocity = new Vector2(0f, Random.Range(0.8f, 1.6f));
                }
            }
        }
    }

    // camera's x-position
    private float PositionX(int i)
    {
        // The scaled sprite stays fully inside horizontally. For example, with a view width of 10,
        // a sprite width of 2 and a scale of 1.2, x falls in [-3.8, 3.8].
        return Random.Range(-cameraSize.x / 2f + scale * spriteSizes[i].x / 2f, cameraSize.x / 2f - scale * spriteSizes[i].x / 2f);
    }

    // camera's y-position
    private float PositionY(int i)
    {
        // The item's centre sits half a scaled sprite height below the bottom edge, so it starts
        // just out of view.
        return -cameraSize.y / 2f - scale * spriteSizes[i].y / 2f;
    }

    // if item flies out of camera
    private bool OutOfBound()
    {
        // Taking the larger size on each axis gives one bound that holds whichever prefab is
        // active.
        Vector2 maxSpriteSize = new Vector2(Mathf.Max(spriteSizes[0].x, spriteSizes[1].x), Mathf.Max(spriteSizes[0].y, spriteSizes[1].y));
        return item.transform.position.y > cameraSize.y / 2f + scale * maxSpriteSize.y / 2f ||
            item.transform.position.x < -cameraSize.x / 2f - scale * maxSpriteSize.x / 2f ||
            item.transform.position.x > cameraSize.x / 2f + scale * maxSpriteSize.x / 2f;
    }
}
