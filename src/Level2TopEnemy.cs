/*
 * Keeps rows + 1 background items scrolling down the screen in a loop, with the top slot using the
 * second prefab and the rest the first. Start places one item at each row centre from PositionY
 * and gives it a random tilt; Update sets each item's downward velocity and draw order, and once
 * an item falls below the row under the screen it is moved to the slot above the top with a new x
 * and tilt. While GameControl reports ReadyToPlay every item is held still.
 */
using UnityEngine;

public class Level2TopEnemy : MonoBehaviour
{
    public GameObject backgroundItem1;
    public GameObject backgroundItem2;
    public float degree;

    private GameObject[] backgroundItems;
    private Vector2 cameraSize;
    private Vector2[] spriteSizes;
    private Quaternion originalRotation;

    private GameObject[] items;
    public float velocity = -1;
    public int rows = 2;

    /// <summary>
    /// Each read gives a new random angle in [-degree, degree].
    /// </summary>
    private Vector3 Rotation => new Vector3(0, 0, Random.Range(-degree, degree));

    // Start is called before the first frame update
    void Start()
    {
        Camera cam = Camera.main;
        float camHeight = cam.orthographicSize * 2;
        cameraSize = new Vector2(cam.aspect * camHeight, camHeight);

        backgroundItems = new GameObject[] { backgroundItem1, backgroundItem2 };
        spriteSizes = new Vector2[]
        {
            backgroundItem1.GetComponent<SpriteRenderer>().sprite.bounds.size,
            backgroundItem2.GetComponent<SpriteRenderer>().sprite.bounds.size,
        };

        items = new GameObject[rows + 1];
        for (int i = 0; i < rows + 1; i++)
        {
            int itemIndex = i == rows ? 1 : 0;
            GameObject item = Instantiate(
                backgroundItems[itemIndex],
                new Vector3(PositionX(itemIndex), PositionY(i), 0),
                Quaternion.identity
            );
            // Kept so a recycled item can be reset before its new random tilt; otherwise the tilts
            // would add up.
            originalRotation = item.transform.rotation;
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
            SpriteRenderer spriteRenderer = items[i].GetComponent<SpriteRenderer>();
            Vector2 spriteSize = items[i]
                .GetComponent<SpriteRenderer>()
                .sprite.bounds.size;
            spriteRenderer.sortingOrder =
                -(int)(
                    100
                    * (items[i].transform.position.y
                        - items[i].transform.localScale.y * spriteSize.y / 2)
                );

            Rigidbody2D rigidbody = items[i].GetComponent<Rigidbody2D>();
            rigidbody.velocity = new Vector2(0, velocity);

            if (items[i].transform.position.y < PositionY(-1))
            {
                int itemIndex = (i == rows) ? 1 : 0;
                items[i].transform.rotation = originalRotation;
                items[i].transform.Rotate(Rotation);
                items[i].transform.position = new Vector3(PositionX(itemIndex), PositionY(rows), 0);
            }
        }
    }

    float PositionX(int itemIndex)
    {
        // Keeps the unscaled sprite fully inside the camera width.
        return Random.Range(
            (spriteSizes[itemIndex].x - cameraSize.x) / 2,
            (cameraSize.x - spriteSizes[itemIndex].x) / 2
        );
    }

    float PositionY(int i)
    {
        // Centre of row i when the camera height is split into rows bands; with height 10 and 2
        // rows, i = -1, 0, 1, 2 give -7.5, -2.5, 2.5, 7.5.
        return -cameraSize.y / 2 + cameraSize.y / rows / 2 + cameraSize.y / rows * i;
    }
}
