/*
 * Runs when a level is won: it raises the unlocked-level count, calls GameConfigs.mee.ShowAd after
 * half a second, and lets the player go to the next level or home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelComplete : MonoBehaviour
{
    public AudioSource ButtonSound;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("TotalUnlockedLevels"))
        {
            PlayerPrefs.SetInt("TotalUnlockedLevels", 1);
        }
        int TotalUnlockedLevels = PlayerPrefs.GetInt("TotalUnlockedLevels");
        int CurrentLevel= PlayerPrefs.GetInt("CurrentLevel");
        // Only winning the newest level unlocks another: current 5 with 5 unlocked gives 6, while
        // replaying level 3 leaves the count unchanged.
        if (CurrentLevel >= TotalUnlockedLevels)
        {
            PlayerPrefs.SetInt("TotalUnlockedLevels", TotalUnlockedLevels + 1);
        }
        Invoke("DisplayAd",0.5f);
    }
    void DisplayAd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("Ad displayed");
    }
    public void NextBtn()
    {
        PlayButtonClick();
        // Level 50 is the last; winning it leads home instead.
        if (PlayerPrefs.GetInt("CurrentLevel") < 50)
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
            SceneManager.LoadScene("Scene");
        }
        else
        {
            Debug.Log("Go Home");
            SceneManager.LoadScene("MainMenu");
        }
    }
    public void HomeButton()
    {
        PlayButtonClick();
        SceneManager.LoadScene("MainMenu");
    }
    void PlayButtonClick()
    {
        ButtonSound.Play();
    }
}
