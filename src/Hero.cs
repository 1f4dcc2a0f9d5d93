/*
 * Drives the player character: touches on either side of the screen give a diagonal push, the
 * edges of the camera view clamp it and push it back, and any trigger contact starts a death
 * animation. PlayerPrefs settings choose mirrored controls and, per difficulty, push strength and
 * sprite scale. When the death animation reaches its empty state the hero resets and GameControl
 * is set to game over, which reloads the scene. The processing flag skips input for one frame
 * after each flap or reset.
 */
using UnityEngine;

public class Hero : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private Vector2 cameraSize;
    private Vector2 spriteSize;
    private Vector2 moveForce;

    private bool processing = false;
    private bool dying = false;
    private float scale = 1.0f;

    /// <summary>
    /// True when the scaled sprite touches or passes an edge of a view-sized box centred on the
    /// world origin, not on the camera position.
    /// </summary>
    private bool IsOutOfBound
    {
        get
        {
            Vector2 borderSize = cameraSize / 2;
            Vector2 halfSize = scale * spriteSize / 2;
            return (transform.position.x <= -borderSize.x + halfSize.x || transform.position.y <= -borderSize.y + halfSize.y || transform.position.x >= borderSize.x - halfSize.x || transform.position.y >= borderSize.y - halfSize.y);
        }
    }

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        var height = 2 * Camera.main.orthographicSize;
        cameraSize = new Vector2(Camera.main.aspect * height, height);

        SpriteRenderer spriteR = GetComponent<SpriteRenderer>();
        spriteSize = spriteR.sprite.bounds.size;

        // Mode 1 flips the horizontal push so each screen side moves the hero the other way; other
        // values keep 1.
        int mode = PlayerPrefs.GetInt(PrefKeys.SETTINGS_MODE, 0);
        int multipleNumber = 1;
        switch (mode)
        {
            case 0:
                multipleNumber = 1;
                break;
            case 1:
                multipleNumber = -1;
                break;
        }

        // Higher difficulty gives stronger pushes and a larger hero; unknown values keep 60, 110
        // and scale 1.
        int difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
        int force = 60;
        int powerOfY = 110;
        scale = 1.0f;
        switch (difficulty)
        {
            case 0:
                force = 60;
                powerOfY = 100;
                scale = 0.7f;
                break;
            case 1:
                force = 62;
                powerOfY = 125;
                scale = 0.8f;
                break;
            case 2:
                force = 65;
                powerOfY = 150;
                scale = 0.9f;
                break;
        }
        moveForce = new Vector2(multipleNumber * force, powerOfY);

        gameObject.transform.localScale = new Vector3(scale, scale, 1.0f);

        Reset();

    }

    void Update()
    {
        if (!GameControl.instance.Pause)
        {
            if (dying)
            {
                var currentState = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (currentState.IsName("HeroEmpty"))
                {
                    GetComponent<Animator>().ResetTrigger("Dead");
                    dying = false;
                    Reset();
                    GameControl.instance.Gameover = true;
                }
            }
            else if (IsOutOfBound)
            {
                Vector2 boundForce = Vector2.zero;
                // Each edge is clamped separately, so a corner applies two pushes; the floor push
                // is twice the vertical force, 200 on easy.
                if (transform.position.x <= -cameraSize.x / 2 + scale * spriteSize.x / 2)
                {
                    transform.position = new Vector2(-cameraSize.x / 2 + scale * spriteSize.x / 2, transform.position.y);
                    boundForce += new Vector2(Mathf.Abs(moveForce.x), 0.0f);
                }
                if (transform.position.y >= cameraSize.y / 2 - scale * spriteSize.y / 2)
                {
                    transform.position = new Vector2(transform.position.x, cameraSize.y / 2 - scale * spriteSize.y / 2);
                    boundForce += new Vector2(0.0f, -moveForce.y);
                }
                if (transform.position.x >= cameraSize.x / 2 - scale * spriteSize.x / 2)
                {
                    transform.position = new Vector2(cameraSize.x / 2 - scale * spriteSize.x / 2, transform.position.y);
                    boundForce += new Vector2(-Mathf.Abs(moveForce.x), 0.0f);
                }
                if (transform.position.y <= -cameraSize.y / 2 + scale * spriteSize.y / 2)
                {
                    transform.position = new Vector2(transform.position.x, -cameraSize.y / 2 + scale * spriteSize.y / 2);
                    boundForce += new Vector2(0.0f, moveForce.y * 2);
                }
                // Velocity is cleared before the push so the bounce does not depend on the speed
                // at impact.
                rb2d.velocity = Vector2.zero;
                rb2d.AddForce(boundForce);
            }

            if (!processing)
            {
                // On level 1 touches are ignored while waiting, so play starts from the menu's
                // start button; on other levels the first flap itself starts play.
                if (!(GameControl.instance.level == 1 && GameControl.instance.ReadyToPlay))
                {
                    HandleUserInput();
                }
            }
            else
            {
                processing = false;
            }
        }

    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        Dead();
    }

    void Dead()
    {
        GetComponent<Animator>().SetTrigger("Dead");
        rb2d.velocity = Vector2.zero;
        rb2d.gravityScale = 0.0f;
        dying = true;


        GameControl.instance.SaveGamingTime();
    }





    void HandleUserInput()
    {
        foreach (Touch touch in Input.touches)
        {
            // Touches in the top 150 pixels, or in a 120-pixel-wide box 50 to 200 pixels up at the
            // bottom centre, are ignored; on a 1080-wide screen a touch at (560, 120) falls in
            // that box.
            if (touch.position.y <= Screen.height - 150)
            {
                if (touch.position.x >= Screen.width / 2 + 60 || touch.position.x < Screen.width / 2 - 60 || touch.position.y > 200 || touch.position.y < 50)
                {
                    // The right half flaps LEFT and the left half RIGHT; every qualifying touch in
                    // a frame flaps again.
                    if (touch.position.x >= Screen.width / 2)
                    {
                        Flap("LEFT");
                    }
                    else if (touch.position.x < Screen.width / 2)
                    {
                        Flap("RIGHT");
                    }
                }
            }

        }
    }

    /// <summary>
    /// A flap leaves the waiting state, turns gravity on and replaces the velocity with a fresh
    /// push; LEFT negates moveForce.x, so in mode 1 it moves right.
    /// </summary>
    void Flap(string direction)
    {
        if (!dying)
        {
            if (GameControl.instance.ReadyToPlay)
            {
                GameControl.instance.ReadyToPlay = false;
            }

            Vector2 dirForce = Vector2.zero;
            switch (direction)
            {
                case "LEFT":
                    dirForce = new Vector2(-moveForce.x, moveForce.y);
                    break;
                case "RIGHT":
                    dirForce = new Vector2(moveForce.x, moveForce.y);
                    break;
            }

            rb2d.gravityScale = 1;
            rb2d.velocity = Vector2.zero;
            rb2d.AddForce(dirForce);
            processing = true;
        }
    }

    /// <summary>
    /// Keeps the scene's starting position on level 1 and centres the hero on other levels; gravity
    /// stays off until the next flap.
    /// </summary>
    void Reset()
    {
        if (GameControl.instance.level != 1)
        {
            transform.position = Vector2.zero;
        }
        rb2d.velocity = Vector2.zero;
        rb2d.gravityScale = 0;
        processing = true;
    }
}
