/*
 * Spawns waves of enemies just beyond the right edge, moves them straight left and destroys them
 * once they pass the left edge. Update either destroys every live enemy while GameControl reports
 * ReadyToPlay, or runs HandleTimer, which checks once per whole second of
 * GameControl.instance.Timer whether a wave is due, and then UpdateEnemy to cull. Waves take the
 * five prefabs in turn, from a random start, through GenerateEnemy, which adds each new enemy to
 * currentEnemies.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level3Enemy : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;

    private const float MIN_SCALE = 0.7f;
    private const float MAX_SCALE = 1.2f;

    private GameObject[] enemies;
    private List<GameObject> currentEnemies;
    private Vector2 cameraSize;

    private bool processing;
    private float timer;
    private int randEnemyIndex;
    private int difficulty;

    // Start is called before the first frame update
    void Start()
    {
        Camera cam = Camera.main;
        float camHeight = cam.orthographicSize * 2;
        cameraSize = new Vector2(cam.aspect * camHeight, camHeight);

        enemies = new GameObject[] { enemy1, enemy2, enemy3, enemy4, enemy5 };
        currentEnemies = new List<GameObject>();

        randEnemyIndex = Random.Range(0, enemies.Length);

        timer = GameControl.instance.Timer;
        difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            //Destroy all enemies
            foreach (GameObject item in currentEnemies)
            {
                Destroy(item.gameObject);
            }
            currentEnemies.Clear();
            return;
        }

        //Wave level logic
        HandleTimer();

        //Manage behaviors
        UpdateEnemy(currentEnemies);
    }

    Vector3 Position(GameObject enemy)
    {
        SpriteRenderer spriteRenderer = enemy.GetComponent<SpriteRenderer>();
        Vector2 spriteSize = spriteRenderer.sprite.bounds.size;
        float x = cameraSize.x / 2 + MAX_SCALE * spriteSize.x / 2;
        // Random y between half the largest enemy height below the top and a full largest height
        // above the bottom.
        float y = Random.Range(cameraSize.y / 2 - MAX_SCALE * spriteSize.y / 2, -cameraSize.y / 2 + MAX_SCALE * spriteSize.y);
        return new Vector3(x, y, 0);
    }

    void HandleTimer()
    {
        // After a check, wait until the whole-second part of the game timer changes before
        // checking again.
        if (processing)
        {
            if ((int)timer != (int)GameControl.instance.Timer)
            {
                timer = GameControl.instance.Timer;
                processing = false;
            }
            return;
        }

        // A wave comes every 3, 2 or 1 whole seconds for difficulty 0, 1 or 2, and none while the
        // timer is 10 or less.
        if (timer > 10 && (int)timer % (3 - difficulty) == 0)
        {
            // Spawns number + 1 enemies; e.g. level time 90, timer 40 and difficulty 1 give
            // (int)(50 / 49) = 1, so 2 enemies.
            int number = (int)((GameControl.instance.GetLevelTime() - timer) / (50 - difficulty));
            //Generate enemies according to remaining time 
            for (int i = 0; i < number + 1; i++)
            {
                //No randomness, just want to make sure it happens
                GenerateEnemy(enemies[randEnemyIndex]);
                randEnemyIndex++;
                if (randEnemyIndex >= enemies.Length)
                {
                    randEnemyIndex = 0;
                }
            }
        }
        processing = true;
    }

    void GenerateEnemy(GameObject obj)
    {
        GameObject item = Instantiate(obj, Position(obj), Quaternion.identity);
        
        SpriteRenderer spriteRenderer = item.GetComponent<SpriteRenderer>();
        // Set once from the spawn y because the enemy never moves vertically; lower enemies draw
        // in front.
        spriteRenderer.sortingOrder = -(int)(100 * item.transform.position.y);

        float speed = Random.Range(1f, 2f);
        float scale = Random.Range(MIN_SCALE, MAX_SCALE);
        item.transform.localScale = new Vector3(scale, scale, 1);
        Rigidbody2D rigidbody = item.GetComponent<Rigidbody2D>();
        // Smaller enemies move faster: speed 1.5 at scale 0.75 gives -2 units per second.
        rigidbody.velocity = new Vector2(-speed / scale, 0);
        currentEnemies.Add(item);
    }

    void UpdateEnemy(List<GameObject> list)
    {
        List<GameObject> tobeDestroy = new List<GameObject>();
        foreach (GameObject item in list)
        {
            SpriteRenderer spriteRenderer = item.GetComponent<SpriteRenderer>();
            Vector2 spriteSize = spriteRenderer.sprite.bounds.size;

            if (item.transform.position.x < -cameraSize.x / 2 - MAX_SCALE * spriteSize.x / 2)
            {
                tobeDestroy.Add(item);
            }
        }

        // Removal runs after the scan since a List can't change during foreach over it.
        foreach (GameObject item in tobeDestroy)
        {
            list.Remove(item);
            Destroy(item);
        }
    }
}
