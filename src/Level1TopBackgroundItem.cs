/*
 * Scrolls three different decoration prefabs downward, one per row slot. Each copy is moved back
 * above the top row with a new random x and tilt once it drops below the screen. Each copy's
 * animators start after a random delay of under a second so they play out of step, and all motion
 * stops while GameControl reports ReadyToPlay. Unlike the single-prefab scrollers, these copies
 * keep their prefab scale.
 */
using UnityEngine;
using System.Collections;

public class Level1TopBackgroundItem : MonoBehaviour {
	public GameObject backgroundItem1;
	public GameObject backgroundItem2;
	public GameObject backgroundItem3;

	public float velocity = -1f;

	/// <summary>
	/// No initializer is given, so tilts are zero unless a value is set on the component.
	/// </summary>
	public float degree;

	public int rows = 2;
	
	private GameObject[] backgroundItems;
	private Vector2 cameraSize;
	private Vector2[] spriteSizes;
	private Quaternion originalRotation;
	
	private GameObject[] items;
	
	private Animator[][] anims;

	private Vector3 Rotation {
		get {
			return new Vector3(0, 0, Random.Range(-degree, degree));
		}
	}

	// Use this for initialization
	void Start () {
		float height = Camera.main.orthographicSize * 2f;
		cameraSize = new Vector2(Camera.main.aspect * height, height);

		backgroundItems = new GameObject[] { backgroundItem1, backgroundItem2, backgroundItem3 };
		spriteSizes = new Vector2[] {
			backgroundItem1.GetComponent<SpriteRenderer>().sprite.bounds.size,
			backgroundItem2.GetComponent<SpriteRenderer>().sprite.bounds.size,
			backgroundItem3.GetComponent<SpriteRenderer>().sprite.bounds.size
		};

		items = new GameObject[rows + 1];
		anims = new Animator[rows + 1][];

		for (int i = 0; i < rows + 1; i++) {
			// backgroundItems[i] indexes the three prefabs, so rows + 1 must not exceed three;
			// each slot keeps the same prefab on every recycle.
			var item = Instantiate(backgroundItems[i], new Vector3(PositionX(i), PositionY(i), 0), Quaternion.identity);
			originalRotation = item.transform.rotation;
			item.transform.Rotate(Rotation);
			items[i] = item;
			
			anims[i] = items[i].GetComponentsInChildren<Animator>();
			foreach (var anim in anims[i]) {
				anim.enabled = false;
			}
			
			float waitTime = Random.Range(0f, 1f);
			StartCoroutine(PlayAnimation(i, waitTime));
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
			if (items[i].transform.position.y < PositionY(-1)) {
				items[i].transform.rotation = originalRotation;
				items[i].transform.Rotate(Rotation);
				items[i].transform.position = new Vector3(PositionX(i), PositionY(rows), 0);
			}
		}
	}

	private float PositionX(int itemIndex) {
		// Keeps this slot's own sprite width inside the view: view width 10 and sprite 4 gives -3
		// to 3.
		return Random.Range((spriteSizes[itemIndex].x - cameraSize.x) / 2f, (cameraSize.x - spriteSizes[itemIndex].x) / 2f);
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
