/*
 * Moves rows + 1 randomly scaled and tilted copies of one prefab down the screen on evenly spaced
 * rows. A copy that passes below the view is moved above the top row with new random x, scale and
 * tilt, so the column never runs out. Each copy's animators are switched on after a random delay
 * of up to one second. Velocities are zeroed while ReadyToPlay is set.
 */
using UnityEngine;
using System.Collections;

public class Level2BackgroundItem : MonoBehaviour {

	public GameObject backgroundItem;

	public float velocity = -0.9f;

	public float degree = 30;

	public int rows = 2;

	public float maxScale = 1.25f;

	public float minScale = 0.5f;
	
	private Vector2 cameraSize;

	private Vector2 spriteSize;

	private Quaternion originalRotation;

	private GameObject[] items;

	private Animator[][] anims;
	
	private float PositionX {
		get {
			return Random.Range((spriteSize.x - cameraSize.x) / 2f, (cameraSize.x - spriteSize.x) / 2f);
		}
	}

	private Vector3 Rotation {
		get {
			return new Vector3(0, 0, Random.Range(-degree, degree));
		}
	}
	
	private Vector2 Scale {
		get {
			// Fits the sprite to the view width and one row's height, capped at maxScale. For a
			// view 8 by 10, rows 2 and a sprite 4 by 2, this gives min(2, 2.5) = 2, capped to
			// 1.25, then a random value between 0.625 and 1.25.
			float scale = Mathf.Min(cameraSize.x / spriteSize.x, cameraSize.y / rows / spriteSize.y);
			scale = Mathf.Min(scale, maxScale);
			float val = Random.Range(scale * minScale, scale);
			return new Vector2(val, val);
		}
	}
	
	// Use this for initialization
	void Start () {
		float height = Camera.main.orthographicSize * 2f;
		cameraSize = new Vector2(Camera.main.aspect * height, height);

		var sr = backgroundItem.GetComponent<SpriteRenderer>();
		spriteSize = sr.sprite.bounds.size;

		items = new GameObject[rows + 1];
		anims = new Animator[rows + 1][];
		
		for (int i = 0; i < rows + 1; i++) {
			var item = Instantiate(backgroundItem, new Vector3(PositionX, PositionY(i), 0), Quaternion.identity);

			float waitTime = Random.Range(0f, 1f);
			anims[i] = item.GetComponentsInChildren<Animator>();
			foreach (var anim in anims[i]) {
				anim.enabled = false;
			}
			StartCoroutine(PlayAnimation(i, waitTime));

			originalRotation = item.transform.rotation;
			item.transform.localScale = Scale;
			item.transform.Rotate(Rotation);
			items[i] = item;
		}
	}

	// Update is called once per frame
	private void Update () {
		if (GameControl.instance.ReadyToPlay) {
			for (int i = 0; i < rows + 1; i++) {
				Rigidbody2D rb = items[i].GetComponent<Rigidbody2D>();
				rb.velocity = new Vector2(0, 0);
			}
			return ;
		}
		for (int i = 0; i < rows + 1; i++) {
			Rigidbody2D rb = items[i].GetComponent<Rigidbody2D>();
			rb.velocity = new Vector2(0, velocity);
			// PositionY(-1) is one row spacing below the lowest row centre, so a copy is recycled
			// only once off screen, then reappears at PositionY(rows), above the view.
			if (rb.position.y < PositionY(-1)) {
				items[i].transform.localScale = Scale;
				items[i].transform.rotation = originalRotation;
				items[i].transform.Rotate(Rotation);
				items[i].transform.position = new Vector3(PositionX, PositionY(rows), 0);
			}
		}
	}

	private float PositionY(int i) {
		return -cameraSize.y / 2f + cameraSize.y / rows / 2f + cameraSize.y / rows * i;
	}

	private IEnumerator PlayAnimation(int i, float t) {
		yield return new WaitForSeconds(t);
		foreach (var anim in anims[i]) {
			anim.enabled = true;
		}
	}
}
