/*
 * Bounces its own object's local y between y1pos and y2pos. Half a second after start, Move1 and
 * Move2 take turns tweening to the opposite end over time seconds, each scheduling the next.
 */
using UnityEngine;

public class MoveObjectY : MonoBehaviour {

	public float y1pos;
	public float y2pos;
	public float time;
	
	void Start () {
		Invoke ("Move1", 0.5f);
	}

	void Move1()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y", y2pos, "time", time, "islocal",true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Move2", time);

	}
	
	void Move2()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y", y1pos, "time", time, "islocal",true, "easetype", iTween.EaseType.easeInQuad));
		Invoke ("Move1", time);
	}
}
