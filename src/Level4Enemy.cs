using System.Collections.Generic;
using UnityEngine;

public class Level4Enemy : MonoBehaviour
{
    // enemy 1
    public GameObject enemy1;

    // enemy 2
    public GameObject enemy2;

    // enemy 3
    public GameObject enemy3;

    // enemy 4
    public GameObject enemy4;

    // enemy 5
    public GameObject enemy5;

    // minimum scale
    private const float MIN_SCALE = 0.7f;

    // maximum scale
    private const float MAX_SCALE = 1.2f;

    // enemies
    private GameObject[] enemies;

    // enemies on scene
    private List<GameObject> currentEnemies;

    // camera's size (width, height)
    private Vector2 cameraSize;

    // if the program is processing
    private bool processing;

    // timer
    private float timer;

    // random enemy index
    private int randEnemyIndex;

    // scene's difficulty
    private int difficulty;

    // Start is called before the first frame update
    void Start()
    {
        // get camera's size (width, height)
        float height = Camera.main.orthographicSize * 2f;
        cameraSize = new Vector2(Camera.main.aspect * height, height);

        // set enemies
        enemies = new GameObject[5] { enemy1, enemy2, enemy3, enemy4, enemy5 };
        currentEnemies = new List<GameObject>();

        // random initial item
        randEnemyIndex = Random.Range(0, enemies.Length);

        // get timer
        timer = GameControl.instance.Timer;

        // level's difficulty
        difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            foreach (GameObject go in currentEnemies)
            {
                Destroy(go.gameObject);
            }

            currentEnemies.Clear();
        }
        else
        {
            // handle timer
            HandleTimer();

            // update enemy
            UpdateEnemy(currentEnemies);
        }
    }

    // adjust position
    private Vector3 Position(GameObject enemy)
    {
        SpriteRenderer spriteRenderer = enemy.GetComponent<SpriteRenderer>();
        Vector2 size = spriteRenderer.sprite.bounds.size;

        float x = cameraSize.x / 2f + MAX_SCALE * size.x / 2f;
        float y = Random.Range(cameraSize.y / 2f - MAX_SCALE * size.y / 2f, -cameraSize.y / 2f + MAX_SCALE * size.y);

        return new Vector3(x, y, 0f);
    }

    // handle time
    private void HandleTimer()
    {
        if (processing) // If the program is generating enemies
        {
            if ((int)timer != (int)GameControl.instance.Timer) // If elapsed timer's integral value changes
            {
                // Get elapsed timer's local value
                timer = GameControl.instance.Timer;

                // Allow next generation process
                processing = false;
            }
        }
        else // If the program is prepared to generate enemies
        {
            if (timer > 10f && (int)timer % (3 - difficulty) == 0) // If elapsed timer is greater than 10 and the integer part of it is divisible by (3 - difficulty)
            {
                for (int i = 0; i < (int)((GameControl.instance.GetLevelTime() - timer) / (50 - difficulty)) + 1; i++)
                {
                    GenerateEnemy(enemies[randEnemyIndex]); // Generate a enemy

                    randEnemyIndex++; // Index + 1

                    if (randEnemyIndex >= enemies.Length)
                        randEnemyIndex = 0;

                }
            }

            // Do not allow next generation process
            processing = true;
        }
    }

    // generate enemy
    private void GenerateEnemy(GameObject obj)
    {
        // instantiate enemy
        GameObject enemy = Instantiate(obj, Position(obj), Quaternion.identity);

        // sorting order
        SpriteRenderer spriteRenderer = enemy.GetComponent<SpriteRenderer>();
        spriteRenderer.sortingOrder = (int)(-100 * enemy.transform.position.y);

        // speed
        float speed = Random.Range(1f, 2f);

        // scale
        float scale = Random.Range(MIN_SCALE, MAX_SCALE);

        // scale sprite size
        enemy.transform.localScale = new Vector3(scale, scale, 1);

        // adjust speed
        var rigidbody2D = enemy.GetComponent<Rigidbody2D>();
        rigidbody2D.velocity = new Vector2(-speed / scale, 0);

        // add to list
        currentEnemies.Add(enemy);
    }

    // update enemies
    private void UpdateEnemy(List<GameObject> list)
    {
        // prepare to delete
        List<GameObject> delList = new List<GameObject>();

        // check each item is out of bound
        foreach (GameObject obj in list)
        {
            SpriteRenderer spriteRenderer = obj.GetComponent<SpriteRenderer>();
            Vector2 spriteSize = spriteRenderer.sprite.bounds.size;

            if (obj.transform.position.x < -cameraSize.x / 2f - MAX_SCALE * spriteSize.x / 2f)
            {
                delList.Add(obj);
            }
        }

        // delete
        foreach (GameObject obj in delList)
        {
            list.Remove(obj);
            Destroy(obj);
        }
    }
}
