using UnityEngine;

public class SoundScript : MonoBehaviour {

	public static SoundScript Instance;
	// Use this for initialization
	void Awake () {
		// The first instance becomes Instance and persists across scene loads; a later one goes
		// with its scene.
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (Instance);
		}
		if (!PlayerPrefs.HasKey ("SoundVal")) {
			PlayerPrefs.SetInt ("SoundVal", 1);
		}
	}

	/// <summary>
	/// Turns all audio on or off through AudioListener.volume to match SoundVal.
	/// </summary>
	public void CheckSound()
	{
		if (PlayerPrefs.GetInt ("SoundVal") == 1) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}
	
}
