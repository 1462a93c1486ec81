// Stand-in for the ConsoliAds ad service: no ad is shown and nothing goes over the network; each
// call logs what an ad would do.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds: an interstitial ad would show here (scene " + sceneIndex + ")");
    }

    public void HideBanner()
    {
        Debug.Log("ConsoliAds: the banner ad would hide here");
    }
}
