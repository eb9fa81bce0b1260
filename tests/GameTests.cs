/*
 * Plays the game end to end through Host.Run, the same parser the console uses, so each command
 * also runs one engine frame. The constructor clears PlayerPrefs, sends Console output to a
 * StringWriter and calls Scenes.Start. Each test then issues commands and asserts on scene names,
 * PlayerPrefs, positions, object activeness and logged text. Engine, PlayerPrefs and iTween hold
 * static state, so the per-test reset and the serial test run together keep one test's data out of
 * the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through the console host's commands and scenes.</summary>
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Keys such as TotalUnlockedLevels or CurrentLevel from an earlier test would otherwise
        // carry over. Tests that need a value set it after construction and before their first
        // command.
        PlayerPrefs.DeleteAll();
        // SetOut swaps the process-wide writer, so everything logged from here on lands in this
        // test's log.
        System.Console.SetOut(log);
        Scenes.Start();
    }

    /// <summary>
    /// Host.Run is false only when the line does not parse. A click that nothing handles just
    /// prints, so it will not fail here.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.True(Host.Run(command), command);
    }

    /// <summary>
    /// Engine.Objects includes inactive objects, unlike GameObject.Find. Last picks the newest
    /// object when a name repeats, and it throws if there is none.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.Last(o => o.name == name);

    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>
    /// False both after SetActive(false) and once the object is destroyed.
    /// </summary>
    static bool On(string name) => Find(name).activeSelf;

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// One frame after loading runs the new scene's Awake and Start, which Engine.Frame calls only
    /// on a frame.
    /// </summary>
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Each drop drags to x=50, releases, then waits 0.2 s (10 frames plus Host's one) before the
    /// next ball.
    /// </summary>
    static void DropBalls(int count)
    {
        for (int i = 0; i < count; i++)
            Do("drag 50", "release", "wait 0.2");
    }

    [Fact]
    public void MainMenuAsksForAnAdAndLoadsEachButtonsScene()
    {
        // A wait runs round(S/0.02) frames plus the frame Host.Run adds, so 0.4 s advances the
        // clock 0.42 s and 0.1 s a further 0.12 s.
        Do("wait 0.4");
        Assert.DoesNotContain("ad asked for", log.ToString());
        Do("wait 0.1");
        Assert.Contains("ad asked for", log.ToString());
        Do("click LevelsBtn");
        Assert.Equal("LevelSelection", Scene);
        Do("click HomeBtn", "click StoreBtn");
        Assert.Equal("Store", Scene);
        // Returns to the main menu without a click, so PlayBtn is tried from a fresh menu.
        Scenes.Start();
        Do("click PlayBtn");
        Assert.Equal("Scene", Scene);
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOn()
    {
        Image button = Find("SoundBtn").GetComponent<Image>();
        Assert.Equal("SoundOn", button.sprite.name);
        Do("click SoundBtn");
        Assert.Equal((0, "SoundOff", 0f), (PlayerPrefs.GetInt("SoundVal"), button.sprite.name, AudioListener.volume));
        Do("click SoundBtn");
        Assert.Equal((1, "SoundOn", 1f), (PlayerPrefs.GetInt("SoundVal"), button.sprite.name, AudioListener.volume));
    }

    /// <summary>
    /// The two rows cover 12 unlocked levels (label 13 Locked, star 12 off) and 51 (label 13 shown,
    /// star 12 on), each with the expected strip offset.
    /// </summary>
    [Theory]
    [InlineData(12, -4000f, "Locked", false)]
    [InlineData(51, 0f, "Level-13", true)]
    public void LevelSelectionOpensWithLabelsStarsAndThePageOfTheHighestUnlockedLevel(int unlocked, float page, string label13, bool star12)
    {
        PlayerPrefs.SetInt("TotalUnlockedLevels", unlocked);
        Do("click LevelsBtn");
        Assert.Equal("Level-01", TextOf("Level1Text"));
        Assert.Equal("Level-12", TextOf("Level12Text"));
        Assert.Equal(label13, TextOf("Level13Text"));
        Assert.True(On("Level11Star"));
        Assert.Equal(star12, On("Level12Star"));
        Assert.Equal(page, Find("Levels").transform.localPosition.x);
    }

    [Fact]
    public void LevelSelectionPagesByTwoThousandWithinTheStrip()
    {
        // PrevBtn on the first page leaves the strip at 0. The wait lets the slide finish, and a
        // finished tween lands exactly on its target.
        Do("click LevelsBtn", "click PrevBtn", "wait 0.6");
        Transform strip = Find("Levels").transform;
        Assert.Equal(0, strip.localPosition.x);
        // The second press comes while the first slide runs.
        Do("click NextBtn", "click NextBtn", "wait 0.6");
        Assert.Equal(-2000, strip.localPosition.x);
        Do("click PrevBtn", "wait 0.6");
        Assert.Equal(0, strip.localPosition.x);
        // With 50 unlocked, the selection reopens on the last page, and NextBtn there leaves the
        // strip at -18000.
        PlayerPrefs.SetInt("TotalUnlockedLevels", 50);
        Do("click HomeBtn", "click LevelsBtn", "click NextBtn", "wait 0.6");
        Assert.Equal(-18000, Find("Levels").transform.localPosition.x);
    }

    [Fact]
    public void OnlyAnUnlockedLevelCanBePicked()
    {
        PlayerPrefs.SetInt("TotalUnlockedLevels", 3);
        // Level4 lies past the 3 unlocked levels. HasKey shows that CurrentLevel was never
        // written, which a stored 0 would not.
        Do("click LevelsBtn", "click Level4");
        Assert.Equal(("LevelSelection", false), (Scene, PlayerPrefs.HasKey("CurrentLevel")));
        Do("click Level3");
        Assert.Equal(("Scene", 3), (Scene, PlayerPrefs.GetInt("CurrentLevel")));
    }

    [Theory]
    [InlineData(3, 7, "GameBG3", "07", false)]
    [InlineData(9, 1, "GameBG1", "01", true)]
    public void LevelShowsItsThemeObjectNumberAndHelp(int theme, int level, string background, string number, bool help)
    {
        PlayerPrefs.SetInt("SelectedTheme", theme);
        PlayerPrefs.SetInt("CurrentLevel", level);
        Do("click PlayBtn");
        Assert.Equal(background, Find("GameBg").GetComponent<SpriteRenderer>().sprite.name);
        // Exactly one of Level1 to Level50 is active: the level that was picked.
        Assert.Equal(new[] { level }, Enumerable.Range(1, 50).Where(n => On("Level" + n)));
        Assert.Equal(number, TextOf("LevelNumber"));
        Assert.Equal(help, On("HelpCanvas"));
    }

    [Fact]
    public void ResumingFromTheMenuPlaysAndUnlocksTheNewestLevel()
    {
        // The 2 s wait after the trigger lets the win finish before going home. PlayBtn then
        // resumes at the newest level, 02.
        Do("click PlayBtn", "trigger Switch", "wait 2", "click HomeButton", "click PlayBtn");
        Assert.Equal(("02", true), (TextOf("LevelNumber"), On("Level2")));
        Do("collide Switch", "wait 1.5");
        Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedLevels"));
        Do("click HomeButton", "click LevelsBtn");
        Assert.Equal("Level-03", TextOf("Level3Text"));
    }

    [Fact]
    public void TimerCountsMinutesAndSecondsAndStopsWhilePaused()
    {
        Do("click PlayBtn");
        Assert.Equal("00 : 01", TextOf("TimeText"));
        // Pausing sets timeScale to 0, so each frame adds nothing to the clock: Invokes don't fall
        // due and tweens don't move.
        Do("click PauseBtn", "wait 3", "click ResumeBtn");
        Assert.Equal("00 : 01", TextOf("TimeText"));
        // 2950 frames plus Host's one take the clock 59.02 s on, so the display rolls over to a
        // minute.
        Do("wait 59");
        Assert.Equal("01 : 00", TextOf("TimeText"));
    }

    [Fact]
    public void BallsAreDraggedAndDroppedAndTheLevelFailsFiveSecondsAfterTheFifth()
    {
        Do("click PlayBtn", "drag 120");
        Vector3 ball = Find("Ball1").transform.position;
        Assert.Equal((120f, 4f), (ball.x, ball.y));
        Do("release");
        // Release gives Ball1 gravityScale 2, hides its shadow and leaves its image shown.
        Assert.Equal((2f, false, true), (Find("Ball1").GetComponent<Rigidbody2D>().gravityScale, On("Ball1Shadow"), On("Ball1Img")));
        // A second release before the next ball is out takes no ball.
        Do("release", "wait 0.2");
        Assert.Equal((true, false, false), (On("Ball2"), On("Ball1Img"), On("Ball3")));
        DropBalls(4);
        Assert.False(On("Ball5Img"));
        // 4.8 s after the fifth release the level is still running; 0.2 s later it has failed, so
        // the failure falls between those frames.
        Do("drag 300", "release", "wait 4.8");
        Assert.Equal(("Scene", 50f), (Scene, Find("Ball5").transform.position.x));
        Do("wait 0.2");
        Assert.Equal("LevelFail", Scene);
    }

    [Theory]
    [InlineData("trigger Switch", "wait 1.9", true)]
    [InlineData("collide Switch", "wait 1.4", false)]
    public void TouchingTheSwitchWinsTheLevel(string contact, string almostDelay, bool fade)
    {
        Do("click PlayBtn", contact);
        // Right after contact, SwitchOn is hidden and the Switch's tag is Untagged.
        Assert.Equal((false, "Untagged"), (On("SwitchOn"), Find("Switch").tag));
        Do(almostDelay);
        // A trigger shows BlackFade and a collision does not; each win lands only after its
        // almost-delay plus 0.1 s.
        Assert.Equal(("Scene", fade), (Scene, On("BlackFade")));
        Do("wait 0.1");
        Assert.Equal("LevelComplete", Scene);
    }

    [Fact]
    public void AWinInTheLastFiveSecondsStopsTheFail()
    {
        Do("click PlayBtn");
        DropBalls(5);
        // The win comes 4 s after the fifth drop. At 5.5 s the level is still running, so the fail
        // that a lone drop gets at 5 s was stopped.
        Do("wait 4", "trigger Switch", "wait 1.5");
        Assert.Equal("Scene", Scene);
        Do("wait 0.5");
        Assert.Equal("LevelComplete", Scene);
    }

    [Fact]
    public void PauseResumeRetryAndHome()
    {
        Do("click PlayBtn", "click PauseBtn");
        // A paused game has timeScale 0, and Resume, Retry and Home each leave it at 1.
        Assert.Equal((true, 0f), (On("PausePage"), Time.timeScale));
        Do("click ResumeBtn");
        Assert.Equal((false, 1f), (On("PausePage"), Time.timeScale));
        Do("click PauseBtn", "click RetryBtn");
        Assert.Equal(("Scene", 1f, "00 : 01"), (Scene, Time.timeScale, TextOf("TimeText")));
        Do("click PauseBtn", "click HomeBtn");
        Assert.Equal(("MainMenu", 1f), (Scene, Time.timeScale));
    }

    [Theory]
    [InlineData(3, 3, 4, "Scene")]
    [InlineData(2, 5, 5, "Scene")]
    [InlineData(50, 50, 51, "MainMenu")]
    public void LevelCompleteUnlocksOnlyAfterTheHighestLevelAndNextPlaysOn(int level, int unlocked, int nowUnlocked, string next)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("TotalUnlockedLevels", unlocked);
        // TotalUnlockedLevels rises only when the finished level equals it. After level 50,
        // NextBtn goes to MainMenu, and CurrentLevel stays capped at 50 by Math.Min.
        Load("LevelComplete");
        Assert.Equal(nowUnlocked, PlayerPrefs.GetInt("TotalUnlockedLevels"));
        Do("click NextBtn");
        Assert.Equal((next, System.Math.Min(level + 1, 50)), (Scene, PlayerPrefs.GetInt("CurrentLevel")));
    }

    [Fact]
    public void LevelFailRetriesOrGoesHome()
    {
        Load("LevelFail");
        Do("click RetryBtn");
        Assert.Equal("Scene", Scene);
        Load("LevelFail");
        Do("click HomeBtn");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PropsReachEachEndOfTheirSwingInTurn()
    {
        // Frames run straight from the loop here, so that each check falls on the frame a leg ends.
        Do("click PlayBtn");
        // Engine.Run adds no extra frame, so 1.9 s is exactly 95 frames and each check falls on
        // the frame a tween leg ends.
        Engine.Run(1.9f);
        Assert.Equal(-100, Find("HelpHand").transform.localPosition.x);
        Engine.Run(1.1f);
        Assert.Equal((150f, 100f, 25f), (Find("MovingPlatform").transform.localPosition.x, Find("Lift").transform.localPosition.y, Find("LampLight").transform.localEulerAngles.z));
        Engine.Run(0.7f);
        Assert.Equal(90, Find("HelpHand").transform.localPosition.x);
        Engine.Run(1.8f);
        Assert.Equal(-100, Find("HelpHand").transform.localPosition.x);
        Assert.Equal((-150f, -100f, -25f), (Find("MovingPlatform").transform.localPosition.x, Find("Lift").transform.localPosition.y, Find("LampLight").transform.localEulerAngles.z));
    }

    [Fact]
    public void BallBreakAnimationHidesFourTenthsOfASecondLater()
    {
        // BallAnimStopCall is a public method clicked by name. After 0.32 s the animation still
        // shows; after a further 0.12 s it is hidden.
        Do("click PlayBtn", "click BallAnimStopCall", "wait 0.3");
        Assert.True(On("BallBreakAnim"));
        Do("wait 0.1");
        Assert.False(On("BallBreakAnim"));
    }
}
