/*
 * Wraps a falling sprite upward: once it drops below minus its scaled height, it is lifted by
 * twice that height.
 */
using UnityEngine;

public class Repeat : MonoBehaviour {
    private Vector2 spriteSize;
    private bool IsTooLow => transform.position.y < -transform.localScale.y * spriteSize.y;

    private void Start() {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        spriteSize = sr.sprite.bounds.size;
    }

    private void Update() {
        if (IsTooLow) {
            float myY = transform.position.y + transform.localScale.y * spriteSize.y;
            // For example, with a scaled height of 10, a y of -10.5 becomes 9.5, and x and z reset
            // to 0.
            transform.position = new Vector3(0, spriteSize.y * transform.localScale.y + myY);
        }
    }
}
