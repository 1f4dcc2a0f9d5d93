/*
 * Holds game state shared through a static instance: the current level, its countdown, and the
 * ready, game-over and pause flags other scripts poll. Start sets the timer to the level's
 * duration and picks the PlayerPrefs keys of the chosen difficulty. Each frame the timer is held
 * full while ready, the scene reloads on game over, and otherwise it counts down until it passes
 * zero, which marks the level cleared with -1 and fades to the next scene.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so other scripts should read it only after that; a second copy destroys its
    /// own GameObject.
    /// </summary>
    public static GameControl instance; //A reference to our game control script so we can access it statically. 

    public int level = 1;
    /// <summary>
    /// Durations per level, indexed by level - 1, so level must stay within 1 to 4 for these
    /// lookups.
    /// </summary>
    private float[] levelTimes = { 60, 80, 100, 120 };
    private float defaultTimer;

    private bool _readyToPlay = true;
    private bool _gameover = false; //Is the game over?
    private bool _pause = false;

    private float _timer;

    private string[] _keys;

    public bool Gameover
    {
        get
        {
            return _gameover;
        }
        set
        {
            // Setting game over clears ready-to-play and the ReadyToPlay setter clears game over,
            // so the two flags are never both true after either setter runs.
            _readyToPlay &= !value;
            _gameover = value;
        }
    }

    public bool ReadyToPlay
    {
        get
        {
            return _readyToPlay;
        }
        set
        {
            _gameover &= !value;
            _readyToPlay = value;
        }
    }

    public bool Pause
    {
        get
        {
            return _pause;
        }
        set
        {
            _pause = value;
        }
    }

    public float Timer
    {
        get
        {
            return _timer;
        }
        set
        {
            _timer = value;
        }
    }

    public string[] Keys
    {
        get
        {
            return _keys;
        }
    }

    void Awake()
    {
        InitInstance();
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The countdown length is fixed here from level; later changes to level do not alter it.
        defaultTimer = levelTimes[level - 1];
        Timer = defaultTimer;
        InitKeys();
    }

    void Update()
    {
        if (ReadyToPlay)
        {
            Timer = defaultTimer;
        }
        else if (Gameover)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
        else
        {
            // Once the timer drops below zero this guard stops further counting, so NextLevel runs
            // once per countdown.
            if (Timer >= 0)
            {
                Timer -= Time.deltaTime;
                if (Timer < 0)
                {
                    NextLevel();
                }
            }
        }
    }


    void InitInstance()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);
    }

    void InitKeys()
    {
        _keys = new string[] {
            PrefKeys.GAMING_EASY_LEVEL1_TIME,
            PrefKeys.GAMING_EASY_LEVEL2_TIME,
            PrefKeys.GAMING_EASY_LEVEL3_TIME,
            PrefKeys.GAMING_EASY_LEVEL4_TIME
        };
        int difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
        if (difficulty == 1)
        {
            _keys = new string[] {
                PrefKeys.GAMING_MEDIUM_LEVEL1_TIME,
                PrefKeys.GAMING_MEDIUM_LEVEL2_TIME,
                PrefKeys.GAMING_MEDIUM_LEVEL3_TIME,
                PrefKeys.GAMING_MEDIUM_LEVEL4_TIME
            };
        }
        else if (difficulty == 2)
        {
            _keys = new string[] {
                PrefKeys.GAMING_HARD_LEVEL1_TIME,
                PrefKeys.GAMING_HARD_LEVEL2_TIME,
                PrefKeys.GAMING_HARD_LEVEL3_TIME,
                PrefKeys.GAMING_HARD_LEVEL4_TIME
            };
        }
    }

    public void PauseGame()
    {
        if (Time.timeScale > 0)
        {
            Time.timeScale = 0;
            Pause = true;
        }
        else
        {
            Time.timeScale = 1;
            Pause = false;
        }
    }

    public void NextLevel()
    {
        if (Pause)
        {
            PauseGame();
        }

        // Clearing stores -1 under the level's key, which the chapter panels read as done; for
        // example level 2 gives toLevel 3, marks Keys[1] and fades to Level2To3Scene.
        int toLevel = level + 1;
        if (toLevel == 2)
        {
            PlayerPrefs.SetFloat(Keys[level - 1], -1);
            Initiate.Fade("Level1To2Scene", new Color(0.18f, 0.212f, 0.337f), 2f);
        }
        else if (toLevel == 3)
        {
            PlayerPrefs.SetFloat(Keys[level - 1], -1);
            Initiate.Fade("Level2To3Scene", new Color(0.318f, 0.376f, 0.58f), 2f);
        }
        else if (toLevel == 4)
        {
            PlayerPrefs.SetFloat(Keys[level - 1], -1);
            Initiate.Fade("Level3To4Scene", new Color(0.718f, 0.914f, 0.855f), 2f);
        }
        else if (toLevel > 4)
        {
            // After level 4, finishing on easy or medium sets the flag MenuPanel checks to swap
            // the settings button, and level goes back to 1.
            int difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
            if (difficulty == 0)
            {
                PlayerPrefs.SetInt(PrefKeys.MEDIUM_FIRST, 1);
            }
            else if (difficulty == 1)
            {
                PlayerPrefs.SetInt(PrefKeys.HARD_FIRST, 1);
            }
            PlayerPrefs.SetFloat(Keys[level - 1], -1);
            Initiate.Fade("EndingScene", new Color(0.827f, 0.776f, 0.957f), 2f);
            level = 1;
        }
    }

    public float GetLevelTime()
    {
        return levelTimes[level - 1];
    }

    public float GetLevelTime(int lv)
    {
        return levelTimes[lv - 1];
    }


    public void SaveGamingTime()
    {
        // With no stored time the default 120 is used, so a positive remaining time under 120 is
        // saved; a stored -1 from a cleared level is never replaced.
        float time = PlayerPrefs.GetFloat(Keys[level - 1], 120f);
        if (Timer > 0 && time > Timer)
        {
            PlayerPrefs.SetFloat(Keys[level - 1], Timer);
        }
    }

}
