/*
 * Scrolls rows + 1 copies of one decoration prefab down through the camera view. When a copy drops
 * below the bottom, it is moved above the top row with a new random x, scale and tilt. Start
 * places the copies on evenly spaced rows and switches on each copy's animators after a random
 * delay of under a second, so they play out of step. Update stops all movement while GameControl
 * reports ReadyToPlay.
 */
using UnityEngine;
using System.Collections;

public class Level1BackgroundItem : MonoBehaviour {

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
			// Picks a centre that keeps the unscaled sprite inside the view width: view 10 and
			// sprite 4 gives a range of -3 to 3.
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

			// Every copy is created with identity rotation, so this value is the same on each
			// pass; recycling resets to it before applying a new random tilt.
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
			if (rb.position.y < PositionY(-1)) {
				items[i].transform.localScale = Scale;
				items[i].transform.rotation = originalRotation;
				items[i].transform.Rotate(Rotation);
				items[i].transform.position = new Vector3(PositionX, PositionY(rows), 0);
			}
		}
	}

	private float PositionY(int i) {
		// Centre of row i: with view height 10 and rows 2 this gives -2.5, 2.5 and 7.5 for i = 0,
		// 1, 2. The extra copy therefore waits above the screen, and PositionY(-1) = -7.5 is the
		// recycle line.
		return -cameraSize.y / 2f + cameraSize.y / rows / 2f + cameraSize.y / rows * i;
	}

	private IEnumerator PlayAnimation(int i, float t) {
		yield return new WaitForSeconds(t);
		foreach (var anim in anims[i]) {
			anim.enabled = true;
		}
	}
}
