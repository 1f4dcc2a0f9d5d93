/*
 * Keeps the body still while the game waits to start and otherwise moves it at a constant vertical
 * speed, downward with the default -1.
 */
using UnityEngine;

public class MovingDown : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float velocity = -1f;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            rb2d.velocity = new Vector2(0.0f, 0.0f);
        }
        else
        {
            rb2d.velocity = new Vector2(0.0f, velocity);
        }

    }
}
