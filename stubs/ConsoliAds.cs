// Stand-in for the ConsoliAds ad SDK, which can't be had here: it shows no ad and prints which
// interstitial was asked for.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds interstitial " + sceneIndex);
    }
}
