// Stand-in for the SigMob ad SDK wrapper (a component, reached through UnityDoDesSingle); no network.
using UnityEngine;

public class SigMobAdManager : MonoBehaviour
{
    public void Init()
    {
        Debug.Log("SigMob init: " + AdConfig.SigMob.AppId);
    }

    public void LoadRewardVideoAd()
    {
        Debug.Log("SigMob reward video loaded: " + AdConfig.SigMob.RewardVideoPosId);
    }

    public void ShowRewardVideoAd()
    {
        AdVideoStandIn.PlayRewardVideo("SigMob");
    }
}
