// The game's scenes as the console host builds them in place of Unity's scene files: one object for
// each field that the scripts read, wired as the scenes wire them, with placeholder sprites named for
// what they show (no art).
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Starts the engine afresh on the main menu, awake and started.</summary>
    public static void Start()
    {
        // Reset destroys every object, kept ones too, so objects kept from an earlier run are gone
        // before the menu is built again.
        Engine.Reset();
        // The builder has to be in place before LoadScene, which calls it only if it is set;
        // without it the main menu would load with no objects.
        Engine.SceneBuilder = Build;
        SceneManager.LoadScene("MainMenu");
        // One frame runs every Awake of the new objects and then every Start, so the menu is ready
        // before the first command is read.
        Engine.Frame();
    }

    /// <summary>Builds the named scene; any other name (Store) is an empty scene.</summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu":
                // Each MainMenu build adds a GameConfigs; its Awake keeps only the first across
                // loads, so one added on a later return to the menu goes with the next scene load.
                new GameObject("SoundScript").AddComponent<SoundScript>();
                new GameObject("GameConfigs").AddComponent<GameConfigs>();
                MenuButtonActions menu = new GameObject("MainMenu").AddComponent<MenuButtonActions>();
                // The button's Image carries the sprite, so show prints it as sprite=SoundOn or
                // sprite=SoundOff.
                menu.SoundBtnImage = new GameObject("SoundBtn").AddComponent<Image>();
                menu.SoundOn = Placeholder("SoundOn");
                menu.SoundOff = Placeholder("SoundOff");
                menu.ButtonSound = Sound();
                break;
            case "LevelSelection":
                LevelSelectionButtonActions selection = new GameObject("LevelSelection").AddComponent<LevelSelectionButtonActions>();
                selection.Levels = new GameObject("Levels");
                // There are 50 slots, each named from one: slot 0 is Level1Text and Level1Star,
                // and slot 49 is Level50Text and Level50Star.
                selection.LockText = new Text[50];
                selection.Stars = new GameObject[50];
                for (int i = 0; i < 50; i++)
                {
                    selection.LockText[i] = new GameObject("Level" + (i + 1) + "Text").AddComponent<Text>();
                    selection.Stars[i] = new GameObject("Level" + (i + 1) + "Star");
                }
                selection.ButtonSound = Sound();
                break;
            case "Scene":
                BuildLevel();
                break;
            case "LevelComplete":
                new GameObject("LevelComplete").AddComponent<LevelComplete>().ButtonSound = Sound();
                break;
            case "LevelFail":
                new GameObject("LevelFail").AddComponent<LevelFail>().ButtonSound = Sound();
                break;
        }
    }

    static void BuildLevel()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        // Ball fields are set through Wire by their numbered names, from Ball1 up to Ball5 with
        // their Shadow and Img objects.
        for (int n = 1; n <= 5; n++)
        {
            // The balls wait along the top, off and without gravity until they are brought out and
            // released.
            GameObject ball = new GameObject("Ball" + n);
            ball.transform.localPosition = new Vector3(0, 4, 0);
            ball.AddComponent<Rigidbody2D>().gravityScale = 0;
            ball.SetActive(false);
            Wire(game, "Ball" + n, ball);
            Wire(game, "Ball" + n + "Shadow", new GameObject("Ball" + n + "Shadow"));
            Wire(game, "Ball" + n + "Img", new GameObject("Ball" + n + "Img"));
        }
        game.TimeText = new GameObject("TimeText").AddComponent<Text>();
        game.LevelNumber = new GameObject("LevelNumber").AddComponent<Text>();
        game.BlackFade = new GameObject("BlackFade");
        // While it is inactive, GameObject.Find skips it and no behaviour on it is woken.
        game.BlackFade.SetActive(false);
        game.Levels = new GameObject[50];
        for (int i = 0; i < 50; i++)
            game.Levels[i] = new GameObject("Level" + (i + 1));
        game.GameBGs = new Sprite[8];
        for (int i = 0; i < 8; i++)
            game.GameBGs[i] = Placeholder("GameBG" + (i + 1));
        game.GameBg = new GameObject("GameBg").AddComponent<SpriteRenderer>();
        game.HelpCanvas = new GameObject("HelpCanvas");
        new GameObject("HelpHand").AddComponent<HandHelp>();
        game.BallBreakAnim = new GameObject("BallBreakAnim");

        new GameObject("IngameButtons").AddComponent<IngameButtons>().PausePage = new GameObject("PausePage");
        new GameObject("DragArea").AddComponent<DragArea>();
        // Because it has a Collider2D, the host's collide and trigger commands find it under the
        // name Switch.
        GameObject levelSwitch = new GameObject("Switch") { tag = "switch" };
        levelSwitch.AddComponent<Collider2D>();
        new GameObject("SwitchOn");
        new GameObject("Crate").AddComponent<NonBallCollision>();

        MovingPlatform platform = new GameObject("MovingPlatform").AddComponent<MovingPlatform>();
        platform.x1pos = -150;
        platform.x2pos = 150;
        // The engine steps 0.02 s a frame at time scale 1, so 2.5 s of scaled time is 125 frames;
        // the lift below has the same time.
        platform.time = 2.5f;
        MoveObjectY lift = new GameObject("Lift").AddComponent<MoveObjectY>();
        lift.y1pos = -100;
        lift.y2pos = 100;
        lift.time = 2.5f;
        new GameObject("Lamp").AddComponent<LightSwing>().LightObj = new GameObject("LampLight");
    }

    /// <summary>Sets a serialized field by its name, as a scene file does.</summary>
    static void Wire(MonoBehaviour behaviour, string field, object value)
    {
        // GetField finds public instance fields only; for a name that GameManager lacks it returns
        // null, and SetValue then throws NullReferenceException.
        behaviour.GetType().GetField(field).SetValue(behaviour, value);
    }

    /// <summary>
    /// The name is all a sprite has here; show prints it as sprite=NAME.
    /// </summary>
    static Sprite Placeholder(string name) => new Sprite { name = name };

    /// <summary>
    /// Each call adds a new active object named ButtonSound, one for each behaviour that needs a
    /// sound.
    /// </summary>
    static AudioSource Sound() => new GameObject("ButtonSound").AddComponent<AudioSource>();
}
