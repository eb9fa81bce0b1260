/*
 * Main-menu handlers. Start sets the sound icon from the SoundVal preference and, after 0.5 s,
 * shows an ad through GameConfigs.mee. Buttons play a click and load the Scene, LevelSelection or
 * Store scenes, while Rate only logs. SoundBtn flips SoundVal between 1 and 0, swaps the icon, and
 * has SoundScript.Instance apply the value to the global AudioListener volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButtonActions : MonoBehaviour {
	public Image SoundBtnImage;
	public Sprite SoundOn;
	public Sprite SoundOff;
	public AudioSource ButtonSound;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("SoundVal") == 1) {
			SoundBtnImage.sprite = SoundOn;
		} else {
			SoundBtnImage.sprite = SoundOff;
		}
		Invoke ("DisplayAd", 0.5f);
	}
	
	void DisplayAd()
	{
		GameConfigs.mee.ShowAd ();
		Debug.Log ("Ad displayed");
	}

	public void PlayBtn()
	{
		Debug.Log ("called");
		PlayButtonClick ();
		SceneManager.LoadScene ("Scene");
	}

	public void LevelsBtn()
	{
		PlayButtonClick ();
				SceneManager.LoadScene ("LevelSelection");
	}	
	
	public void StoreBtn()
	{
		PlayButtonClick ();
		SceneManager.LoadScene ("Store");
	}	

	public void RateBtn()
	{
		PlayButtonClick ();
		Debug.Log ("Rate here");
	}	

	public void SoundBtn()
	{
		if (PlayerPrefs.GetInt ("SoundVal") == 1) {
			PlayerPrefs.SetInt ("SoundVal", 0);
			SoundBtnImage.sprite = SoundOff;
			SoundScript.Instance.CheckSound ();
		} else {
			PlayerPrefs.SetInt ("SoundVal", 1);
			SoundBtnImage.sprite = SoundOn;
			SoundScript.Instance.CheckSound ();
		}
	}

	void PlayButtonClick()
	{
		ButtonSound.Play ();
	}
}
