/*
 * Runs on the failure screen: calls GameConfigs.mee.ShowAd half a second after start, and its
 * buttons play a click, then reload the play scene or return home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelFail : MonoBehaviour
{
    public AudioSource ButtonSound;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("DisplayAd",0.5f);
    }
    void DisplayAd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("Ad displayed");
    }
    public void RetryBtn()
    {
        PlayButtonClick();
        // CurrentLevel is left unchanged, so reloading Scene replays the same level.
        SceneManager.LoadScene("Scene");
    }
    public void HomeBtn()
    {
        PlayButtonClick();
        SceneManager.LoadScene("MainMenu");
    }
    void PlayButtonClick()
    {
        ButtonSound.Play();
    }
}
