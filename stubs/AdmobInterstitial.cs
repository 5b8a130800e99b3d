// Stand-in for the AdMob interstitial ad service, which the scripts reach by sending RequestInterstitial
// and ShowInterstitial to the object named "admob": a request loads one interstitial; a show shows a
// loaded one, counts it and leaves none loaded. Nothing is fetched or displayed.
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
    public bool loaded;
    public int shownCount;

    void RequestInterstitial()
    {
        loaded = true;
    }

    void ShowInterstitial()
    {
        if (loaded)
        {
            shownCount++;
            loaded = false;
        }
    }
}
