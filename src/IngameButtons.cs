/*
 * Handles the in-game pause menu and its scene buttons; pausing sets timeScale to 0, which also
 * halts physics and Invoke timers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class IngameButtons : MonoBehaviour
{
    public GameObject PausePage;
    // Start is called before the first frame update
    void Start()
    {
        PausePage.SetActive(false);
    }
    public void PauseBtn()
    {
        PausePage.SetActive(true);
        Time.timeScale = 0;
    }
    public void ResumeBtn()
    {
        Time.timeScale = 1;
        PausePage.SetActive(false);
    }
    public void RetryBtn()
    {
        // timeScale persists across scene loads, so it is reset before leaving a paused game.
        Time.timeScale = 1;
        SceneManager.LoadScene("Scene");
    }
    public void HomeBtn()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
}
