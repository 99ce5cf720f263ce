// Stand-in for the CSJ ad SDK wrapper: splash, reward, full-screen, interstitial and feed ads; no network.
using UnityEngine;

public class CSJAdvController
{
    public static CSJAdvController _instance = new CSJAdvController();

    /// <summary>
    /// A feed ad is on screen.
    /// </summary>
    bool FeedShowing;

    private bool interstitialLoaded;

    public void LoadSplashAd()
    {
        Debug.Log("CSJ splash ad shown");
        AdVideoStandIn.Close(KaiPingEnum.splash);
    }

    public void LoadExpressRewardAd()
    {
        Debug.Log("CSJ reward video loaded");
    }

    public void ShowExpressRewardAd()
    {
        AdVideoStandIn.PlayRewardVideo("CSJ");
    }

    public void ShowExpressFullScreenVideoAd()
    {
        Debug.Log("CSJ full-screen video played");
        AdVideoStandIn.Close(KaiPingEnum.fullScreen);
    }

    public void doLoadExpressInterstitialAd()
    {
        interstitialLoaded = true;
        Debug.Log("CSJ interstitial loaded");
    }

    public void ShowExpressInterstitialAd()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("CSJ interstitial not loaded");
            return;
        }
        interstitialLoaded = false;
        Debug.Log("CSJ interstitial shown");
    }

    public void ShowExpressFeedAd()
    {
        FeedShowing = true;
        Debug.Log("CSJ feed ad shown");
    }

    public void DisExpressFeedAd()
    {
        if (!FeedShowing)
        {
            return;
        }
        FeedShowing = false;
        Debug.Log("CSJ feed ad closed");
        AdVideoStandIn.Close(KaiPingEnum.expressFeed);
    }
}
