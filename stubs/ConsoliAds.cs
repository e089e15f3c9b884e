// Stand-in for the ConsoliAds ad SDK: each call prints one line and shows no ad. It is not the SDK.
using UnityEngine;

public class ConsoliAds
{
    private static readonly ConsoliAds instance = new ConsoliAds();

    public static ConsoliAds Instance
    {
        get { return instance; }
    }

    public void ShowBanner(int sceneIndex)
    {
        Host.Print("ad banner shown");
    }

    public void HideBanner()
    {
        Host.Print("ad banner hidden");
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Host.Print("ad interstitial shown");
    }
}
