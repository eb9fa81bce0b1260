/*
 * Runs one play session. Awake picks the background from the stored theme, readies the first of
 * five balls and starts the clock. Start then shows only the stored level's object and its number.
 * Input arrives through MouseDrag, which slides the current ball sideways, and MouseUp, which
 * drops it and readies the next ball 0.2 seconds later through CheckBall. BallCount and the Ball
 * and BallShadow fields are shared by these methods, so the ball being moved is the one CheckBall
 * last picked. After the fifth drop, the level fails five seconds later unless LevelWin is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    GameObject Ball, BallShadow, HudBelow;
    public GameObject Ball1, Ball2, Ball3, Ball4, Ball5;
    public GameObject Ball1Shadow, Ball2Shadow, Ball3Shadow, Ball4Shadow, Ball5Shadow;
    public GameObject Ball1Img, Ball2Img, Ball3Img, Ball4Img, Ball5Img;
    public Text TimeText;
    public Text LevelNumber;
    public bool LevelWin;
    public GameObject BlackFade;
    public GameObject[] Levels;
    public Sprite[] GameBGs;
    public SpriteRenderer GameBg;
    /// <summary>
    /// Counts CheckBall calls: 1 to 5 is the ball in hand, and 6 means all five have been dropped.
    /// </summary>
    int BallCount;
    float TimeVal;
    public GameObject HelpCanvas;
    public static GameManager Instance;
    public GameObject BallBreakAnim;

    private void Awake()
    {
        Instance = this;
        if (!PlayerPrefs.HasKey("SelectedTheme"))
        {
            PlayerPrefs.SetInt("SelectedTheme", 1);
        }
        // Themes 1 to 8 map to GameBGs[theme-1], so theme 3 uses GameBGs[2]; any other stored
        // value falls back to the first background.
        switch (PlayerPrefs.GetInt("SelectedTheme"))
        {
            case 1:
                GameBg.sprite = GameBGs[0];
                break;
            case 2:
                GameBg.sprite = GameBGs[1];
                break;
            case 3:
                GameBg.sprite = GameBGs[2];
                break;
            case 4:
                GameBg.sprite = GameBGs[3];
                break;
            case 5:
                GameBg.sprite = GameBGs[4];
                break;
            case 6:
                GameBg.sprite = GameBGs[5];
                break;
            case 7:
                GameBg.sprite = GameBGs[6];
                break;
            case 8:
                GameBg.sprite = GameBGs[7];
                break;
            default:
                GameBg.sprite = GameBGs[0];
                break;
        }
        // Awake runs before Start, so the first ball is active and the clock is running before the
        // level is shown.
        CheckBall();
        UpdateTime();
        // Hidden here; OffAllLevels in Start shows it again on level 1.
        HelpCanvas.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }

        OffAllLevels();
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        // GetInt returns 0 when the key is missing, so while nothing has been unlocked yet no
        // adjustment happens.
        int totalunlocked= PlayerPrefs.GetInt("TotalUnlockedLevels");
        // Same adjustment as in OffAllLevels, which has already stored the level played back
        // (current 3 and total 4 becomes current 4), so the number shown is that level's.
        if (currentLevel+1 == totalunlocked)
            currentLevel+=1;
        // Pads to two digits, so level 7 shows 07.
        if (currentLevel < 10)
            LevelNumber.text = "0" + currentLevel;
        else
            LevelNumber.text = currentLevel.ToString();
    }

    void OffAllLevels()
    {
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        int totalunlocked = PlayerPrefs.GetInt("TotalUnlockedLevels");
        // When the stored level is one below the unlocked total, the newest unlocked level is
        // played, and it is stored back so that Start's number and LevelComplete agree with it.
        if (currentLevel + 1 == totalunlocked)
        {
            currentLevel += 1;
            PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        }
        // Levels is indexed from zero, so level 4 shows Levels[3]; a level past the end of the
        // array leaves all of them hidden.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
            if (i == currentLevel-1)
            {
                Levels[i].SetActive(true);
            }
        }
        if (currentLevel == 1)
        {
            HelpCanvas.SetActive(true);
        }
        else
        {
            HelpCanvas.SetActive(false);
        }
    }
    public void OnBlackFade()
    {
        BlackFade.SetActive(true);
    }
    void UpdateTime()
    {
        // Incremented before display, so the first text is 00 : 01, and a value of 75 gives 01 :
        // 15. Invoke follows scaled time, so the clock halts while timeScale is 0.
        TimeVal++;
        var minutes = Mathf.Floor(TimeVal / 60).ToString("00");
        var seconds = Mathf.Floor(TimeVal % 60).ToString("00");
        TimeText.text = minutes + " : " + seconds;
        Invoke("UpdateTime", 1);
    }
    public void CheckBall()
    {
        BallCount++;
        // Case n activates ball n and hides the image of ball n-1. The default, reached at 6 after
        // the fifth drop, hides Ball5Img and schedules the failure check.
        switch (BallCount)
        {
            case 1:
                Ball = Ball1;
                BallShadow = Ball1Shadow;
                Ball1.SetActive(true);
                break;
            case 2:
                Ball = Ball2;
                BallShadow = Ball2Shadow;
                Ball2.SetActive(true);
                Ball1Img.SetActive(false);
                break;
            case 3:
                Ball = Ball3;
                BallShadow = Ball3Shadow;
                Ball3.SetActive(true);
                Ball2Img.SetActive(false);
                break;
            case 4:
                Ball = Ball4;
                BallShadow = Ball4Shadow;
                Ball4.SetActive(true);
                Ball3Img.SetActive(false);
                break;
            case 5:
                Ball = Ball5;
                BallShadow = Ball5Shadow;
                Ball5.SetActive(true);
                Ball4Img.SetActive(false);
                break;
            default:
                Ball5Img.SetActive(false);
                if (!LevelWin)
                {
                    Invoke("LevelFail", 5);
                }
                break;
        }
    }
   public void LevelFail()
    {
        // Checked again because LevelWin can be set during the five-second wait.
        if (!LevelWin)
        {
            SceneManager.LoadScene("LevelFail");
        }
    }
    public void MouseDrag(Vector3 TouchPos)
    {
        // Past the fifth ball, Ball still refers to Ball5, so this guard stops it from being
        // dragged; only x follows the touch.
        if(BallCount<=5)
        Ball.transform.position = new Vector3(TouchPos.x, Ball.transform.position.y, Ball.transform.position.z);
    }
    public void MouseUp()
    {
        Debug.Log("mouse exit");
        // A release while the next ball is still pending is ignored, so each ball counts once.
        if (BallCount <= 5 && !IsInvoking("CheckBall"))
        {
            BallShadow.SetActive(false);
            // A gravity scale of 2 makes the released ball fall under physics.
            Ball.GetComponent<Rigidbody2D>().gravityScale = 2;
            Invoke("CheckBall", 0.2f);
        }
    }
    public void BallAnimStopCall()
    {
        Invoke("BallBreakAnimStop", 0.4f);
    }
    public void BallBreakAnimStop()
    {
        BallBreakAnim.SetActive(false);
    }
    public void HelpCanvasOff()
    {
        HelpCanvas.SetActive(false);
    }
}
