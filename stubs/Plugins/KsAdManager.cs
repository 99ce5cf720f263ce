// Stand-in for the KS ad SDK wrapper (a component, reached through UnityDoDesSingle); no network.
using UnityEngine;

public class KsAdManager : MonoBehaviour
{
    public void LoadRewardVideoAd()
    {
        Debug.Log("KS reward video loaded: " + AdConfig.Ks.RewardVideoPosId);
    }

    public void ShowRewardVideoAd()
    {
        AdVideoStandIn.PlayRewardVideo("KS");
    }
}
