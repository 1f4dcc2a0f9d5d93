/*
 * Sizes a sprite to cover the camera view and stacks it (id - 1) scaled heights above the origin;
 * while the game waits to start, Update keeps restoring that placement.
 */
using UnityEngine;
using UnityEngine.UI;


public class FullScreen : MonoBehaviour
{
    private Vector2 spriteSize;
    private Vector2 scale;
    public int id = 1;

    void Start()
    {
        var height = 2f * Camera.main.orthographicSize;
        var cameraSize = new Vector2(Camera.main.aspect * height, height);

        SpriteRenderer spriteR = GetComponent<SpriteRenderer>();
        spriteSize = spriteR.sprite.bounds.size;

        var extra = 1.1f;
        // The larger ratio covers both axes: a 10x6 view and a 5x5 sprite give 1.1 * max(1.2, 2) =
        // 2.2.
        var scaleFloat = extra * Mathf.Max(cameraSize.y / spriteSize.y, cameraSize.x / spriteSize.x);

        scale = new Vector2(scaleFloat, scaleFloat);
        Reset();
    }

    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            Reset();
        }

    }

    void Reset()
    {
        transform.position = new Vector3(0f, (id - 1) * spriteSize.y * scale.y, 0f);
        transform.localScale = scale;
    }
}
