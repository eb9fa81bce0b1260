// Stand-in for the game's door to the ad network (GameConfigs): no ad network is reached; ShowAd only
// logs that an interstitial ad was asked for.
using UnityEngine;

public class GameConfigs : MonoBehaviour
{
    public static GameConfigs mee;

    void Awake()
    {
        // The first one persists across scene loads; a later one goes with its scene.
        if (mee == null)
        {
            mee = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void ShowAd()
    {
        Debug.Log("Interstitial ad asked for (stand-in: no ad network)");
    }
}
