/*
 * The game's ten scenes, built in code as the engine's editor would hold them: each script with
 * its public fields wired. Sprites are blank placeholders with a size in world units.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    /// <summary>
    /// Frame count that SetClip gives each cut scene's video player.
    /// </summary>
    public const ulong VideoFrames = 300;

    // Registers the scenes, sets the screen to 1080 x 1920 pixels and loads the story scene.
    public static void Start()
    {
        Host.RegisterScene("StoryScene", CutScene<StoryControl>);
        Host.RegisterScene("Level1To2Scene", CutScene<Level1To2Control>);
        Host.RegisterScene("Level2To3Scene", CutScene<Level2To3Control>);
        Host.RegisterScene("Level3To4Scene", CutScene<Level3To4Control>);
        Host.RegisterScene("EndingScene", CutScene<EndControl>);
        Host.RegisterScene("SettingsScene", Settings);
        // The loop value is copied into level because a C# for variable is shared by every lambda,
        // so capturing n would build level 5 for all four scenes.
        for (int n = 1; n <= 4; n++)
        {
            int level = n;
            Host.RegisterScene("Level" + n + "Scene", () => Level(level));
        }
        // The screen size is set before the first LoadScene, so the story scene is built with 1080
        // x 1920 already in place.
        Host.SetScreenSize(1080, 1920);
        SceneManager.LoadScene("StoryScene");
    }

    private static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    private static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The listener goes on onClick, which is what the console's click command invokes.
    /// </summary>
    private static Button Clickable(GameObject go, UnityAction click)
    {
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    private static Button ButtonFor(string name, UnityAction click, Transform parent)
    {
        return Clickable(Make(name, parent), click);
    }

    /// <summary>
    /// The sprite size is what Collider2D uses for its box, so a 1 x 1 sprite gives a box one world
    /// unit square at scale 1.
    /// </summary>
    private static GameObject Sprited(GameObject go, float width, float height)
    {
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(width, height);
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        return go;
    }

    // Each public GameObject or component field left empty gets a child named as the field.
    private static void Wire(MonoBehaviour script)
    {
        // Fields that already hold a value are kept, so Wire only fills what was left empty; other
        // field types are skipped, and a component field gets a child object carrying a component
        // of exactly the field's type.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            bool component = typeof(Component).IsAssignableFrom(field.FieldType);
            if (field.GetValue(script) == null && (component || field.FieldType == typeof(GameObject)))
            {
                GameObject child = Make(field.Name, script.transform);
                field.SetValue(script, component ? child.AddComponent(field.FieldType) : child);
            }
        }
    }

    // Each public GameObject field gets a prefab; the prefabs of enemy scripts can be touched.
    private static void Spawner<T>() where T : MonoBehaviour
    {
        // Each prefab is named after the script type and the field, so a field X on Level1Enemy
        // gives "Level1Enemy.X"; Host.Prefab keeps it out of the scene objects, so show does not
        // list it.
        T script = Add<T>(typeof(T).Name);
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                GameObject prefab = Sprited(Host.Prefab(typeof(T).Name + "." + field.Name), 1f, 1f);
                // Chosen by name alone: Level2TopEnemy and Level4BottomEnemy get colliders, but
                // Level1BackgroundItem does not.
                if (typeof(T).Name.EndsWith("Enemy"))
                {
                    prefab.AddComponent<Collider2D>();
                }
                field.SetValue(script, prefab);
            }
        }
    }

    private static void MainCamera()
    {
        // With an orthographic size of 5 the view is 10 units high and, at 1080 x 1920, 10 * 1080
        // / 1920 = 5.625 units wide.
        Add<Camera>("Main Camera").orthographicSize = 5f;
    }

    private static void Shared()
    {
        var shared = Add<SharedPanel>("SharedPanel");
        // Both buttons call the same toggle.
        shared.SoundButton = ButtonFor("Sound", shared.ToggleSoundButton, shared.transform);
        shared.NoSoundButton = ButtonFor("NoSound", shared.ToggleSoundButton, shared.transform);
    }

    private static void CutScene<T>() where T : MonoBehaviour
    {
        MainCamera();
        // The control is used through dynamic, so each of the five cut-scene types needs public
        // videoObj and skipBtn fields and a Skip method; a missing one fails only when that scene
        // is loaded.
        dynamic control = Add<T>(typeof(T).Name);
        var video = Add<VideoPlayer>("Video");
        video.SetClip(VideoFrames);
        control.videoObj = video.gameObject;
        // The skip button is a root object, and its click calls Skip on the control through the
        // same dynamic reference.
        control.skipBtn = ButtonFor("Skip", () => control.Skip(), null);
    }

    private static void Settings()
    {
        MainCamera();
        Add<GameControl>("GameControl").level = 1;
        var panel = Add<SettingsPanel>("SettingsPanel");
        // Wire must run before the loops below, because they read the panel's fields and an empty
        // field would throw a NullReferenceException.
        Wire(panel);
        foreach (var title in new[] { panel.EasyTitleActive, panel.MediumTitleActive, panel.HardTitleActive, panel.NaturalTitleActive, panel.ReverseTitleActive })
        {
            title.SetActive(false);
        }
        foreach (var image in new[] { panel.MediumHero, panel.MediumTitle, panel.HardHero, panel.HardTitle })
        {
            // Alpha 0.5 makes these images half transparent; show prints this as alpha=0.50.
            image.color = new Color(1f, 1f, 1f, 0.5f);
        }
        Shared();
    }

    private static void Level(int level)
    {
        MainCamera();
        Add<GameControl>("GameControl").level = level;

        GameObject hero = Sprited(Make("Hero"), 1f, 1f);
        // The hero starts two units below the centre of the view.
        hero.transform.position = new Vector3(0f, -2f, 0f);
        hero.AddComponent<Collider2D>();
        var animator = hero.AddComponent<Animator>();
        // The hero starts in HeroFly, and a Dead trigger moves it to HeroEmpty on a later animator
        // step.
        animator.State = "HeroFly";
        animator.AddTransition("Dead", "HeroEmpty");
        hero.AddComponent<Hero>();

        for (int id = 1; id <= 2; id++)
        {
            // Each background is 5.625 x 10 units, the size of the camera's view worked out above.
            GameObject background = Sprited(Make("Background" + id), 5.625f, 10f);
            background.AddComponent<FullScreen>().id = id;
            background.AddComponent<MovingDown>();
            background.AddComponent<Repeat>();
        }

        // Only levels 1 to 4 are registered, so default builds level 4.
        switch (level)
        {
            case 1:
                Spawner<Level1Enemy>();
                Spawner<Level1BackgroundItem>();
                Spawner<Level1TopBackgroundItem>();
                Wire(Add<Level1BackgroundMusic>("Level1BackgroundMusic"));
                break;
            case 2:
                Spawner<Level2Enemy>();
                Spawner<Level2BackgroundItem>();
                Spawner<Level2TopEnemy>();
                Wire(Add<Level2BackgroundMusic>("Level2BackgroundMusic"));
                break;
            case 3:
                Spawner<Level3Enemy>();
                Spawner<Level3BackgroundItem>();
                Spawner<Level3BottomEnemy>();
                Wire(Add<Level3BackgroundMusic>("Level3BackgroundMusic"));
                break;
            default:
                Spawner<Level4Enemy>();
                Spawner<Level4BackgroundItem>();
                Spawner<Level4TopBackgroundItem>();
                Spawner<Level4TopEnemy>();
                Spawner<Level4BottomEnemy>();
                Wire(Add<Level4BackgroundMusic>("Level4BackgroundMusic"));
                break;
        }

        GameObject tools = Make("ToolsBar");
        var control = Add<ControlPanel>("ControlPanel", tools.transform);
        var play = Add<PlayButton>("Play", control.transform);
        // The button sits on the same object as the play script, and its click calls PlayGame.
        control.PlayButton = Clickable(play.gameObject, play.PlayGame);
        var pause = Add<PauseButton>("Pause", control.transform);
        control.PauseButton = Clickable(pause.gameObject, pause.PauseGame);
        var home = Add<HomeButton>("Home", tools.transform);
        Clickable(home.gameObject, home.BackToHome);
        // The Timer object carries both a Text and a TimerText.
        Add<Text>("Timer", tools.transform).gameObject.AddComponent<TimerText>();
        Add<Image>("TimerLine", tools.transform).gameObject.AddComponent<TimerBackgroundLine>();
        Shared();

        // Only the level 1 scene has the menu; it is built last because it refers to the tools bar
        // and the hero made above.
        if (level == 1)
        {
            Menu(tools, hero);
        }
    }

    // The home screen's menu, with its buttons and chapter panels as children.
    private static void Menu(GameObject tools, GameObject hero)
    {
        var menu = Add<MenuPanel>("Menu");
        Transform t = menu.transform;
        menu.toolsPanel = tools;
        menu.hero = hero;
        ButtonFor("Start", menu.startBtnClick, t);
        ButtonFor("Story", menu.storyBtnClick, t);
        menu.settingsButton = ButtonFor("Settings", menu.settingsBtnClick, t).gameObject;
        // The Settings and SettingsWin buttons share one click handler.
        menu.settingsWinButton = ButtonFor("SettingsWin", menu.settingsBtnClick, t).gameObject;

        var chapter = Add<Chapter>("Chapter", t);
        ButtonFor("Chapter1", chapter.GoToLevel1, chapter.transform);
        ButtonFor("Chapter2", chapter.GoToLevel2, chapter.transform);
        ButtonFor("Chapter3", chapter.GoToLevel3, chapter.transform);
        ButtonFor("Chapter4", chapter.GoToLevel4, chapter.transform);

        var chapters = Add<ChapterPanel>("ChapterPanel", t);
        Wire(chapters);
        // The fields are filled by Wire above, and the yellow lines start hidden.
        foreach (var line in new[] { chapters.Chapter1To2LineYellow, chapters.Chapter2To3LineYellow, chapters.Chapter3To4LineYellow })
        {
            line.SetActive(false);
        }

        var final = Add<FinalChapterPanel>("FinalChapterPanel", t);
        Wire(final);
        foreach (var ring in new[] { final.Chapter1CircleBlue, final.Chapter1CirclePink, final.Chapter2CircleBlue, final.Chapter2CirclePink,
            final.Chapter3CircleBlue, final.Chapter3CirclePink, final.Chapter4CircleBlue, final.Chapter4CirclePink })
        {
            // Wire gave these ring fields bare child objects, so each gets an Image here.
            ring.AddComponent<Image>();
        }
        foreach (var win in new[] { final.Win1, final.Win2, final.Win3 })
        {
            win.SetActive(false);
        }
    }
}
