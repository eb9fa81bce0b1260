/*
 * Ends the level when this object touches something tagged "switch", by trigger or by collision.
 * It hides the object named SwitchOn, retags the switch so it cannot fire again, sets
 * GameManager.Instance.LevelWin, and loads LevelComplete after a delay. The trigger path also
 * starts the black fade first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NonBallCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		Debug.Log ("Name="+coll.gameObject.tag);
		
		if (coll.gameObject.tag == "switch") {
			GameObject SwitchObj=GameObject.Find("SwitchOn");
			SwitchObj.SetActive(false);
			coll.gameObject.tag="Untagged";
			GameManager.Instance.LevelWin = true;
			Invoke("BlackFadeOn",0.5f);
			Invoke("LevelComplete",2);
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision) {
		
		if (collision.gameObject.tag == "switch") {
			GameObject SwitchObj=GameObject.Find("SwitchOn");
			SwitchObj.SetActive(false);
			collision.gameObject.tag="Untagged";
			GameManager.Instance.LevelWin = true;
			Invoke("LevelComplete",1.5f);
		}
	}

	void BlackFadeOn()
	{
		GameManager.Instance.OnBlackFade ();
	}

	void LevelComplete()
	{
		SceneManager.LoadScene ("LevelComplete");
	}
}
