using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Shows the rewarded videos through the five networks in turn: each plays until its counter
/// reaches targetNum, then rests for maxTime seconds while the next one takes over. The counters
/// and the current network live in AdModel, kept in PlayerPrefs.
/// </summary>
public class AdManager : UnityDoDesSingle<AdManager>
{
    /// <summary>
    /// Whether feed ads may show; set from the server data (HttpTool.RefreshWebData).
    /// </summary>
    public static bool isFeed;
    /// <summary>
    /// Network of the last video: 0 CSJ, 1 YLB, 2 YLH, 3 KS, 4 SigMob.
    /// </summary>
    public int AvdID;
    /// <summary>
    /// 1 while the video being shown is the download task's (DownLoadTaskTool).
    /// </summary>
    public int OnClickDownLoadTask;

    private AdModel _adModel;
    public AdModel AdModel
    {
        get
        {
            if (_adModel == null)
            {
                _adModel = PlayerPrefs.HasKey("AdModel") ? JsonMapper.ToObject<AdModel>(PlayerPrefs.GetString("AdModel")) : new AdModel();
                while (_adModel.adTime.Count < numbers.Count)
                {
                    _adModel.adTime.Add("");
                }
            }
            return _adModel;
        }
    }

    /// <summary>
    /// 各广告平台的轮播次数, in the order of AvdID
    /// </summary>
    private List<Number> numbers = new List<Number>()
    {
        new Number(3, "CsjNumber", 0),
        new Number(2, "YlbNumber", 1),
        new Number(2, "YlhNumber", 2),
        new Number(2, "KsNumber", 3),
        new Number(2, "SigMobNumber", 4),
    };

    public void Save()
    {
        PlayerPrefs.SetString("AdModel", JsonMapper.ToJson(AdModel));
    }

    /// <summary>
    /// Loads the reward video of the network whose turn it is.
    /// </summary>
    public void LoadRewardAd()
    {
        switch (AdModel.currPriority)
        {
            case 0:
                CSJAdvController._instance.LoadExpressRewardAd();
                break;
            case 1:
                YLBAdManager._instance.LoadRewardVideoAd();
                break;
            case 2:
                ULHRewardVideo._instance.LoadRewardVideoAd();
                break;
            case 3:
                UnityDoDesSingle<KsAdManager>.Get.LoadRewardVideoAd();
                break;
            case 4:
                UnityDoDesSingle<SigMobAdManager>.Get.LoadRewardVideoAd();
                break;
        }
    }

    /// <summary>
    /// Shows a reward video from the first network, starting at currPriority, whose counter is
    /// not full or whose rest is over; when every one is full a new round starts.
    /// </summary>
    public void ShowRewardAd()
    {
        Number number = null;
        for (int i = 0; i < numbers.Count; i++)
        {
            Number tmp = numbers[(AdModel.currPriority + i) % numbers.Count];
            if (tmp.currNum >= tmp.targetNum && (CurrentTime - FullTime(tmp)).TotalSeconds >= tmp.maxTime)
            {
                tmp.currNum = 0;
            }
            if (tmp.currNum < tmp.targetNum)
            {
                number = tmp;
                break;
            }
        }
        if (number == null)
        {
            foreach (Number tmp in numbers)
            {
                tmp.currNum = 0;
            }
            number = numbers[AdModel.currPriority];
        }
        AdModel.currPriority = number.id;
        AvdID = number.id;
        Save();
        GameControllerScript._expressReward = 0;
        switch (number.id)
        {
            case 0:
                CSJAdvController._instance.ShowExpressRewardAd();
                break;
            case 1:
                YLBAdManager._instance.ShowRewardVideoAd();
                break;
            case 2:
                ULHRewardVideo._instance.ShowRewardVideoAd();
                break;
            case 3:
                UnityDoDesSingle<KsAdManager>.Get.ShowRewardVideoAd();
                break;
            case 4:
                UnityDoDesSingle<SigMobAdManager>.Get.ShowRewardVideoAd();
                break;
        }
    }

    /// <summary>
    /// The networks report here when their reward video closes. A video watched to its end counts
    /// for its network; a full counter hands the turn to the next network.
    /// </summary>
    public void RewardVideoClose(bool lookEnd)
    {
        if (lookEnd)
        {
            Number number = numbers[AvdID];
            number.currNum++;
            if (number.currNum >= number.targetNum)
            {
                AdModel.adTime[number.id] = WEBTimeManagerScript.CurrentTime;
                AdModel.currPriority = (number.id + 1) % numbers.Count;
                Save();
            }
        }
        if (OnClickDownLoadTask == 1)
        {
            UnityDoDesSingle<DownLoadTaskTool>.Get.AdClose(lookEnd);
        }
        else
        {
            AdvertisingGetAwardScript.VideoClose(lookEnd);
        }
        LoadRewardAd();
    }

    private DateTime CurrentTime
    {
        get { return WEBTimeManagerScript.ParseTime(WEBTimeManagerScript.CurrentTime); }
    }

    /// <summary>
    /// When the network's counter last filled.
    /// </summary>
    private DateTime FullTime(Number number)
    {
        string time = AdModel.adTime[number.id];
        return time == "" ? DateTime.MinValue : WEBTimeManagerScript.ParseTime(time);
    }

    /// <summary>
    /// Feed ad under the reward popups, only when the server allows it.
    /// </summary>
    public void ShowFeedAd()
    {
        if (!isFeed)
        {
            return;
        }
        GameControllerScript._expressFeed = 0;
        CSJAdvController._instance.ShowExpressFeedAd();
    }

    public void DisFeedAd()
    {
        CSJAdvController._instance.DisExpressFeedAd();
    }
}
