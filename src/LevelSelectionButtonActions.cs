/*
 * Runs the level-select screen. Start reads the unlock count stored in PlayerPrefs under
 * TotalUnlockedLevels, labels every level as its number or Locked, shows stars, then snaps the
 * strip to the page holding the newest unlocked level. NextBtn and PrevBtn tween the strip one
 * page at a time, working out the current page from the strip's local x. Each LevelN handler loads
 * the shared Scene only when the unlock count reaches N, writing N under CurrentLevel first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Level-select screen: fifty level buttons laid out on one strip (Levels) that slides left in
/// steps of 2000 local units. Each page holds five levels, so ten pages span x from 0 to -18000.
/// LockText and Stars must each hold at least fifty entries, indexed by level number minus one.
/// </summary>
public class LevelSelectionButtonActions : MonoBehaviour {
	/// <summary>
	/// Its local x is the only page state. NextBtn and PrevBtn read it to find the current page and
	/// tween it, CheckLevelPositions tweens it too, and nothing else records which page is showing.
	/// </summary>
	public GameObject Levels;
	/// <summary>
	/// Button labels, rewritten only by CheckLevelLocks, once per Start.
	/// </summary>
	public Text []LockText;
	/// <summary>
	/// Star objects toggled in CheckLevelLocks. A star shows only for levels below the highest
	/// unlocked one.
	/// </summary>
	public GameObject []Stars;
	/// <summary>
	/// Played by HomeBtn, NextBtn and PrevBtn. The LevelN handlers load their scene without it.
	/// </summary>
	public AudioSource ButtonSound;
	// Use this for initialization
	void Start () {
		// Must run before CheckLevelPositions. On a first run it seeds TotalUnlockedLevels to 1,
		// so the switch there reads a real count.
		CheckLevelLocks ();
		CheckLevelPositions ();
	}

	public void HomeBtn()
	{
		PlayButtonClick ();
		// The click is started right before the scene change, and nothing waits for it to finish.
		SceneManager.LoadScene ("MainMenu");
	}

	void PlayButtonClick()
	{
		ButtonSound.Play ();
	}

	/// <summary>
	/// Advances one page by tweening to the current x minus 2000 over 0.5 s. The branches test
	/// exact float equality, so a tap only acts while the strip rests exactly on a page position.
	/// During a running tween x lies between pages, so the tap does nothing. At -18000, the last
	/// page, no branch matches and the strip stays put. Example: resting at -6000, it moves to
	/// -8000.
	/// </summary>
	public void NextBtn()
	{
		PlayButtonClick ();
		if (Levels.transform.localPosition.x == 0) {
			// Each branch tweens only x, in local space, so the strip's y and z stay where the
			// scene placed them.
			iTween.MoveTo (Levels, iTween.Hash ("x", -2000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -2000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -4000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -4000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -6000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -6000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -8000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		
		} else if (Levels.transform.localPosition.x == -8000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -10000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -10000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -12000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -12000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -14000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -14000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -16000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
			
		} else if (Levels.transform.localPosition.x == -16000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -18000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		}
	}

	/// <summary>
	/// Mirrors NextBtn by adding 2000: from -2000 it returns to 0, and from -18000 it goes to
	/// -16000. At 0, or mid-tween, no branch matches and nothing moves, while the click still
	/// plays.
	/// </summary>
	public void PrevBtn()
	{
		PlayButtonClick ();
		if (Levels.transform.localPosition.x == -2000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", 0f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -4000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -2000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -6000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -4000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -8000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -6000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		
		} else if (Levels.transform.localPosition.x == -10000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -8000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -12000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -10000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -14000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -12000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		} else if (Levels.transform.localPosition.x == -16000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -14000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
			
		} else if (Levels.transform.localPosition.x == -18000) {
			iTween.MoveTo (Levels, iTween.Hash ("x", -16000f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
		}
	}

	/// <summary>
	/// Refreshes all fifty labels and stars from the stored unlock count. Level n counts as
	/// unlocked when n is at most that count.
	/// </summary>
	void CheckLevelLocks()
	{
		// On a first run level 1 starts unlocked, which Level1 also assumes by skipping any check.
		if (!PlayerPrefs.HasKey ("TotalUnlockedLevels")) {
			PlayerPrefs.SetInt ("TotalUnlockedLevels", 1);
		}
		int value = PlayerPrefs.GetInt ("TotalUnlockedLevels");
		Debug.Log ("unlocked levels=" + value);
		// Indexes LockText and Stars directly, so if either array is shorter than fifty, the loop
		// throws and stops midway.
		for (int i = 0; i < 50; i++) {
			if (i+1 <= value) {
				int num = i + 1;
				// Pads single-digit levels to two digits: i = 6 gives num 7 and "Level-07", while
				// i = 9 gives num 10 and "Level-10".
				if(i<9)
				{
					LockText [i].text = "Level-0"+num.ToString();
				}
				else
				{
					LockText [i].text = "Level-"+num.ToString();
				}
			} else {
				// Locked levels show this text instead of a number, and the matching LevelN
				// handler also refuses to load them.
				LockText [i].text = "Locked";
			}

			// A star appears when the following level is unlocked as well. With value 4, levels 1
			// to 3 show stars, while level 4, the newest unlocked, shows none.
			if (value >= (i + 2)) {
				Stars [i].SetActive (true);
			} else {
				Stars [i].SetActive (false);
			}	
		}
	}


	/// <summary>
	/// The only handler without an unlock check, so level 1 always loads.
	/// </summary>
	public void Level1()
	{
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		SceneManager.LoadScene ("Scene");
	}

	/// <summary>
	/// Every handler from here to Level50 follows the same pattern. A tap on a level above the
	/// stored count is silently ignored; otherwise CurrentLevel is set to N and the same Scene is
	/// loaded. The levels differ only in the CurrentLevel value written first.
	/// </summary>
	public void Level2()
	{
		// Reads the preference again on each tap rather than reusing the value CheckLevelLocks
		// logged at Start.
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 2) {
			PlayerPrefs.SetInt ("CurrentLevel",2);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level3()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 3) {
			PlayerPrefs.SetInt ("CurrentLevel",3);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level4()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 4) {
			PlayerPrefs.SetInt ("CurrentLevel",4);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level5()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 5) {
			PlayerPrefs.SetInt ("CurrentLevel",5);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level6()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 6) {
			PlayerPrefs.SetInt ("CurrentLevel",6);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level7()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 7) {
			PlayerPrefs.SetInt ("CurrentLevel",7);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level8()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 8) {
			PlayerPrefs.SetInt ("CurrentLevel",8);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level9()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 9) {
			PlayerPrefs.SetInt ("CurrentLevel",9);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level10()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 10) {
			PlayerPrefs.SetInt ("CurrentLevel",10);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level11()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 11) {
			PlayerPrefs.SetInt ("CurrentLevel",11);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level12()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 12) {
			PlayerPrefs.SetInt ("CurrentLevel",12);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level13()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 13) {
			PlayerPrefs.SetInt ("CurrentLevel",13);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level14()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 14) {
			PlayerPrefs.SetInt ("CurrentLevel",14);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level15()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 15) {
			PlayerPrefs.SetInt ("CurrentLevel",15);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level16()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 16) {
			PlayerPrefs.SetInt ("CurrentLevel",16);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level17()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 17) {
			PlayerPrefs.SetInt ("CurrentLevel",17);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level18()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 18) {
			PlayerPrefs.SetInt ("CurrentLevel",18);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level19()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 19) {
			PlayerPrefs.SetInt ("CurrentLevel",19);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level20()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 20) {
			PlayerPrefs.SetInt ("CurrentLevel",20);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level21()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 21) {
			PlayerPrefs.SetInt ("CurrentLevel",21);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level22()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 22) {
			PlayerPrefs.SetInt ("CurrentLevel",22);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level23()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 23) {
			PlayerPrefs.SetInt ("CurrentLevel",23);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level24()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 24) {
			PlayerPrefs.SetInt ("CurrentLevel",24);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level25()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 25) {
			PlayerPrefs.SetInt ("CurrentLevel",25);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level26()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 26) {
			PlayerPrefs.SetInt ("CurrentLevel",26);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level27()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 27) {
			PlayerPrefs.SetInt ("CurrentLevel",27);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level28()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 28) {
			PlayerPrefs.SetInt ("CurrentLevel",28);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level29()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 29) {
			PlayerPrefs.SetInt ("CurrentLevel",29);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level30()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 30) {
			PlayerPrefs.SetInt ("CurrentLevel",30);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level31()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 31) {
			PlayerPrefs.SetInt ("CurrentLevel",31);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level32()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 32) {
			PlayerPrefs.SetInt ("CurrentLevel",32);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level33()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 33) {
			PlayerPrefs.SetInt ("CurrentLevel",33);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level34()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 34) {
			PlayerPrefs.SetInt ("CurrentLevel",34);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level35()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 35) {
			PlayerPrefs.SetInt ("CurrentLevel",35);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level36()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 36) {
			PlayerPrefs.SetInt ("CurrentLevel",36);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level37()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 37) {
			PlayerPrefs.SetInt ("CurrentLevel",37);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level38()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 38) {
			PlayerPrefs.SetInt ("CurrentLevel",38);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level39()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 39) {
			PlayerPrefs.SetInt ("CurrentLevel",39);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level40()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 40) {
			PlayerPrefs.SetInt ("CurrentLevel",40);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level41()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 41) {
			PlayerPrefs.SetInt ("CurrentLevel",41);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level42()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 42) {
			PlayerPrefs.SetInt ("CurrentLevel",42);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level43()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 43) {
			PlayerPrefs.SetInt ("CurrentLevel",43);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level44()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 44) {
			PlayerPrefs.SetInt ("CurrentLevel",44);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level45()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 45) {
			PlayerPrefs.SetInt ("CurrentLevel",45);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level46()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 46) {
			PlayerPrefs.SetInt ("CurrentLevel",46);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level47()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 47) {
			PlayerPrefs.SetInt ("CurrentLevel",47);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level48()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 48) {
			PlayerPrefs.SetInt ("CurrentLevel",48);
			SceneManager.LoadScene ("Scene");
		}
	}

	public void Level49()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 49) {
			PlayerPrefs.SetInt ("CurrentLevel",49);
			SceneManager.LoadScene ("Scene");
		}
	}

	/// <summary>
	/// Highest handler. A stored count above 50 still passes this check.
	/// </summary>
	public void Level50()
	{
		if (PlayerPrefs.GetInt ("TotalUnlockedLevels") >= 50) {
			PlayerPrefs.SetInt ("CurrentLevel",50);
			SceneManager.LoadScene ("Scene");
		}
	}


	/// <summary>
	/// Picks the starting page from the unlock count: page = (count - 1) / 5 with integer division,
	/// then x = -2000 × page. Example: count 13 gives 12 / 5 = 2 and x = -4000, the page showing
	/// levels 11 to 15. The 0.01 s tween makes the snap look instant.
	/// </summary>
	void CheckLevelPositions()
	{
		switch (PlayerPrefs.GetInt ("TotalUnlockedLevels")) {
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			// Counts 1 to 5 map to the first page.
			iTween.MoveTo (Levels, iTween.Hash ("x", 0f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
			iTween.MoveTo (Levels, iTween.Hash ("x", -2000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
			iTween.MoveTo (Levels, iTween.Hash ("x", -4000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
			iTween.MoveTo (Levels, iTween.Hash ("x", -6000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 21:
		case 22:
		case 23:
		case 24:
		case 25:
			iTween.MoveTo (Levels, iTween.Hash ("x", -8000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 26:
		case 27:
		case 28:
		case 29:
		case 30:
			iTween.MoveTo (Levels, iTween.Hash ("x", -10000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 31:
		case 32:
		case 33:
		case 34:
		case 35:
			iTween.MoveTo (Levels, iTween.Hash ("x", -12000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 36:
		case 37:
		case 38:
		case 39:
		case 40:
			iTween.MoveTo (Levels, iTween.Hash ("x", -14000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 41:
		case 42:
		case 43:
		case 44:
		case 45:
			iTween.MoveTo (Levels, iTween.Hash ("x", -16000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		case 46:
		case 47:
		case 48:
		case 49:
		case 50:
			// Counts 46 to 50 map to the last page, the same place where NextBtn stops.
			iTween.MoveTo (Levels, iTween.Hash ("x", -18000f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		// Any count outside 1 to 50, such as 0 or anything above 50, falls back to the first page.
		default:
			iTween.MoveTo (Levels, iTween.Hash ("x", 0f, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.easeInQuad));
			break;
		}
	}
}
