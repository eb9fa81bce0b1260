/*
 * Slides its own object's local x back and forth between x1pos and x2pos. After a 0.5 s delay,
 * Move1 and Move2 each tween over time seconds and schedule the other.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	public float x1pos;
	public float x2pos;
	public float time;
	
	void Start () {
		Invoke ("Move1", 0.5f);
	}
	
	void Move1()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x", x2pos, "time", time, "islocal",true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Move2", time);

	}
	
	void Move2()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x", x1pos, "time", time, "islocal",true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Move1", time);
	}
}
