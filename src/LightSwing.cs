/*
 * Swings LightObj back and forth about its local z axis, between 25 and -25, forever. After a 0.5
 * s delay, Swing1 and Swing2 each start a 2.5 s rotation and schedule the other to follow.
 */
using UnityEngine;

public class LightSwing : MonoBehaviour {

	public GameObject LightObj;
	// Use this for initialization
	void Start () {
		Invoke ("Swing1", 0.5f);
	}
	
	void Swing1()
	{
		iTween.RotateTo (LightObj, iTween.Hash ("z", 25, "time", 2.5f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Swing2", 2.5f);
	}

	void Swing2()
	{
		iTween.RotateTo (LightObj, iTween.Hash ("z", -25, "time", 2.5f, "islocal", true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Swing1", 2.5f);
	}
}
