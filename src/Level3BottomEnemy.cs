/*
 * Sends one item at a time upward from below the screen, alternating between two prefabs. Each
 * item gets a random velocity that always rises with some sideways drift, and when OutOfBound
 * finds it past the top or either side it is destroyed and replaced by the other prefab at a new
 * random x under the bottom edge. While GameControl reports ReadyToPlay the item is stopped, and
 * one still inside the bounds and above a line near the bottom is moved back below the screen.
 */
using UnityEngine;

public class Level3BottomEnemy : MonoBehaviour
{
    public GameObject backgroundItem1;
    public GameObject backgroundItem2;
    public float degree;
    public float scale = 1.2f;
    
    private Vector2 cameraSize;
    private Vector2 spriteSize;
    private Quaternion originalRotation;

    private Vector2 velocity;
    private int activeIndex;
    private GameObject item;

    // Start is called before the first frame update
    void Start()
    {
        Camera cam = Camera.main;
        float camHeight = cam.orthographicSize * 2;
        cameraSize = new Vector2(cam.aspect * camHeight, camHeight);
        // Only the first prefab's size is measured; items of both prefabs are placed and bounded
        // with it.
        spriteSize = backgroundItem1.GetComponent<SpriteRenderer>().sprite.bounds.size;

        // x from -0.8 to 0.5 and y from 0.8 to 1.6 units per second, so the item always rises.
        velocity = new Vector2(Random.Range(-0.8f, 0.5f), Random.Range(0.8f, 1.6f));
        item = Instantiate(backgroundItem1, new Vector3(PositionX(), PositionY(), 0), Quaternion.identity);
        item.transform.localScale = new Vector3(scale, scale, scale);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            if (!OutOfBound())
            {
                //Out of sight
                if (item.transform.position.y > -cameraSize.y / 2 - 0.9f * spriteSize.y / 2)
                {
                    // Set position so it will continue to show
                    item.transform.position = new Vector3(PositionX(), PositionY(), 0);
                }
            }

            //Stop motion
            Rigidbody2D rigidbody = item.GetComponent<Rigidbody2D>();
            rigidbody.velocity = new Vector2(0, 0);
            return;
        }

        Rigidbody2D rigidbody2D = item.GetComponent<Rigidbody2D>();
        rigidbody2D.velocity = velocity;

        if (OutOfBound())
        {
            Destroy(item.gameObject);

            if (activeIndex == 0)
            {
                item = Instantiate(backgroundItem2, new Vector3(PositionX(), PositionY(), 0), Quaternion.identity);
                item.transform.localScale = new Vector3(scale, scale, scale);
                activeIndex = 1;
            }
            else
            {
                item = Instantiate(backgroundItem1, new Vector3(PositionX(), PositionY(), 0), Quaternion.identity);
                activeIndex = 0;
            }

            item.transform.localScale = new Vector3(scale, scale, scale);
            velocity = new Vector2(Random.Range(-0.8f, 0.5f), Random.Range(0.8f, 1.6f));
        }
    }

    float PositionX()
    {
        return Random.Range(-cameraSize.x / 2 + scale * spriteSize.x / 2, cameraSize.x / 2 - scale * spriteSize.x / 2);
    }

    float PositionY()
    {
        // Half the scaled height below the bottom edge, so a new item starts fully hidden.
        return -cameraSize.y / 2 - scale * spriteSize.y / 2;
    }

    bool OutOfBound()
    {
        // There is no check below the screen, since the y velocity is always positive.
        return item.transform.position.y > cameraSize.y / 2 + scale * spriteSize.y / 2 ||
            item.transform.position.x < -cameraSize.x / 2 - scale * spriteSize.x / 2 ||
            item.transform.position.x > cameraSize.x / 2 + scale * spriteSize.x / 2;
    }
}
