/*
 * Spawns enemies just past the right edge of the view, sends them left, and destroys them once
 * they are fully past the left edge. Prefabs are used in order, wrapping around, starting from a
 * random index. Each wave grows as level time minus the timer value grows, and grows faster at
 * higher difficulty. Spawning is checked once per whole-second change of GameControl's Timer, and
 * every live enemy is destroyed while ReadyToPlay is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level1Enemy : MonoBehaviour {

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject enemy4;

	public GameObject enemy5;

	public GameObject enemy6;

	public GameObject enemy7;

	public GameObject enemy8;

	public GameObject enemy9;

	public GameObject enemy10;

	public GameObject enemy11;

	public GameObject enemy12;

	public GameObject enemy13;

	public GameObject enemy14;

	public GameObject enemy15;

	public GameObject enemy16;

	public GameObject enemy17;

	public GameObject enemy18;

	private const float MIN_SCALE = 0.8f;

	private const float MAX_SCALE = 1.2f;

	private GameObject[] enemies;

	private List<GameObject> currentEnemies;

	private Vector2 cameraSize;

	private bool processing;

	private float timer;

	private int randEnemyIndex;

	private int difficulty;
	
	// Use this for initialization
	void Start () {
		float height = Camera.main.orthographicSize * 2f;
		cameraSize = new Vector2(Camera.main.aspect * height, height);
		enemies = new GameObject[] 
		{
			enemy1, enemy2, enemy3, enemy4, enemy5, enemy6, enemy7, enemy8, enemy9, 
			enemy10, enemy11, enemy12, enemy13, enemy14, enemy15, enemy16, enemy17, enemy18
		};
		currentEnemies = new List<GameObject>();
		randEnemyIndex = Random.Range(0, enemies.Length);
		timer = GameControl.instance.Timer;
		difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
	}

	// Update is called once per frame
	private void Update () {
		if (GameControl.instance.ReadyToPlay) {
			foreach (var enemy in currentEnemies) {
				Destroy(enemy.gameObject);
			}
			currentEnemies.Clear();
			return ;
		}
		HandleTimer();
		UpdateEnemy(currentEnemies);
	}

	private Vector3 Position(GameObject enemy) {
		var sr = enemy.GetComponent<SpriteRenderer>();
		var spriteSize = sr.sprite.bounds.size;
		// Uses MAX_SCALE so that even the largest random scale starts fully off screen;
		// UpdateEnemy applies the same margin on the left.
		var x = cameraSize.x / 2f + MAX_SCALE * spriteSize.x / 2f;
		var y = Random.Range(cameraSize.y / 2f - MAX_SCALE * spriteSize.y / 2f, - cameraSize.y / 2f + MAX_SCALE * spriteSize.y);
		return new Vector3(x, y, 0f);
	}

	private void HandleTimer() {
		// After one check, waits until the integer part of Timer changes, so one whole-second
		// value never spawns twice.
		if (processing) {
			if ((int) timer != (int) GameControl.instance.Timer) {
				timer = GameControl.instance.Timer;
				processing = false;
			}
			return ;
		}
		// Spawns only above 10 and when the whole seconds are a multiple of 4 - difficulty: every
		// 4 seconds at difficulty 0, every 2 at difficulty 2.
		if (timer > 10 && ((int) timer) % (4 - difficulty) == 0) {
			// Wave size is (GetLevelTime() - timer) / (25 - difficulty), truncated, plus one. With
			// level time 60, timer 34 and difficulty 0, 26 / 25 gives 1, so two enemies spawn.
			for (int i = 0; i < (int) ((GameControl.instance.GetLevelTime() - timer) / (25 - difficulty)) + 1; i++) {
				GenerateEnemy(enemies[randEnemyIndex]);
				randEnemyIndex++;
				if (randEnemyIndex >= enemies.Length) {
					randEnemyIndex = 0;
				}
			}
		}
		processing = true;
	}
	
	private void GenerateEnemy(GameObject obj) {
		var enemy = Instantiate(obj, Position(obj), Quaternion.identity);
		var sr = enemy.GetComponent<SpriteRenderer>();
		// Lower enemies get a higher sorting order and draw in front: y = -1.5 gives order 150.
		sr.sortingOrder = (int) (-100 * enemy.transform.position.y);
		float speed = Random.Range(1f, 1.5f);
		float scale = Random.Range(MIN_SCALE, MAX_SCALE);
		enemy.transform.localScale = new Vector3(scale, scale, 1f);
		Rigidbody2D rb = enemy.GetComponent<Rigidbody2D>();
		// Dividing by scale makes larger enemies slower: speed 1.2 at scale 1.2 gives a velocity
		// of -1.
		rb.velocity = new Vector2(-speed / scale, 0f);
		currentEnemies.Add(enemy);
	}

	private void UpdateEnemy(List<GameObject> list) {
		// Removals are gathered first because the list cannot change while foreach is walking it.
		var removeItems = new List<GameObject>();
		foreach (var enemy in list) {
			var sr = enemy.GetComponent<SpriteRenderer>();
			var spriteSize = sr.sprite.bounds.size;
			if (enemy.transform.position.x < -cameraSize.x / 2f - MAX_SCALE * spriteSize.x / 2f) {
				removeItems.Add(enemy);
			}
		}
		foreach (var enemy in removeItems) {
			list.Remove(enemy);
			Destroy(enemy);
		}
	}
}
