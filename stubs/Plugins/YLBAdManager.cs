// Stand-in for the YLB ad SDK wrapper: its reward video, and the Android activity it hands on; no network.
using UnityEngine;

public class YLBAdManager
{
    public static YLBAdManager _instance = new YLBAdManager();

    public static AndroidJavaObject GetActivity()
    {
        return GameControllerScript.GetActivity();
    }

    public void LoadRewardVideoAd()
    {
        Debug.Log("YLB reward video loaded: " + AdConfig.Ylb.RewardVideoPosId);
    }

    public void ShowRewardVideoAd()
    {
        AdVideoStandIn.PlayRewardVideo("YLB");
    }
}
