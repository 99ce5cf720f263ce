// Stand-in for the ULH reward video SDK wrapper; no network.
using UnityEngine;

public class ULHRewardVideo
{
    public static ULHRewardVideo _instance = new ULHRewardVideo();

    public void LoadRewardVideoAd()
    {
        Debug.Log("ULH reward video loaded");
    }

    public void ShowRewardVideoAd()
    {
        AdVideoStandIn.PlayRewardVideo("ULH");
    }
}
