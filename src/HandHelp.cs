/*
 * Swings the hand hint back and forth without end: each leg tweens the local x to -100 or 90 over
 * 1.8 seconds, then schedules the opposite leg after the same delay.
 */
using UnityEngine;

public class HandHelp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("HandMove1", 0.1f);
    }

    void HandMove1()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", -100f, "time",1.8f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("HandMove2", 1.8f);
    }
    void HandMove2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 90f, "time", 1.8f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("HandMove1", 1.8f);
    }
}
