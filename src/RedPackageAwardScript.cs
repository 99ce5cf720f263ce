/*
 * Level-clear reward popup. Start shows the balance, the progress toward the next bonus level and
 * a rolled amount, then picks the largest video multiplier with uses left today. The close button
 * credits the amount directly and reloads the game scene. The video button credits at once for the
 * 2x case; for 3x and above it stages the multiplied amount in AdvertisingGetAwardScript and plays
 * a video.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RedPackageAwardScript : MonoBehaviour
{
    public Text showMoney_Text;
    public Text Content;
    public GameObject truth;
    public Text Content1;
    public Sprite twoGetAward_Sprite;
    public Sprite threeGetAward_Sprite;
    public Sprite EnghtAwardGetBut_Sprite;
    public Sprite SiexAwardGetBut_Sprite;
    public Sprite TenGetAward_Sprite;
    private Text showRedPackageNUm;
    public Text level_Text;
    public Image progress;
    private Image showButtonImage;
    private Text getAwardNum;
    private Button getAward_But;
    private Button zhijieGetAward_But;
    private void Start()
    {
        truth.SetActive(false);
        float tmpChangeNum = (GameControllerScript.Instance.RedPackgeNum) / 10000f;
        showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum, ((int)(tmpChangeNum * 100) / 100f).ToString("0.00"));
        gameObject.GetComponent<DelayAD>().ShowFeedAd(510f);
        showRedPackageNUm = transform.Find("ShowText/NumberText").GetComponent<Text>();
        showButtonImage = transform.Find("LookVideoGetAwardGetBut").GetComponent<Image>();
        getAwardNum = transform.Find("LookVideoGetAwardGetBut/Text").GetComponent<Text>();
        getAward_But = transform.Find("LookVideoGetAwardGetBut").GetComponent<Button>();
        zhijieGetAward_But = transform.Find("下方关闭").GetComponent<Button>();
        zhijieGetAward_But.onClick.AddListener(GetAward);

        // A bonus comes every fifth level counted from 1: level 6 gives (6-1)%5 = 0 and a full
        // bar, while level 8 gives 7%5 = 2, so the text says 3 more and the bar is 0.4.
        if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
        {
            level_Text.GetComponent<Text>().text = "通过本关获得红包!";
            progress.fillAmount = 1;
        }
        else
        {
            level_Text.GetComponent<Text>().text = "还差" + (5 - (GameControllerScript.Instance.LevelNum - 1) % 5).ToString() + "关获得红包!";
            progress.fillAmount = 0.2f * ((GameControllerScript.Instance.LevelNum - 1) % 5);

        }
        redPackageNumber = rollRedPackageNumber;
        showRedPackageNUm.text = redPackageNumber.ToString();
        getAward_But.onClick.AddListener(GetAwardButtonOnClick);

        //获得改广告领取红包的次数
        if (GameControllerScript.Instance.TenAwardGetBut > 0)
        {
            showButtonImage.sprite = TenGetAward_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.TenAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.TenMultiple;
        }
        else if (GameControllerScript.Instance.EnghtAwardGetBut > 0)
        {
            showButtonImage.sprite = EnghtAwardGetBut_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.EnghtAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.EngitMultiple;
        }
        else if (GameControllerScript.Instance.SiexAwardGetBut > 0)
        {
            showButtonImage.sprite = SiexAwardGetBut_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.SiexAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.SiexMultiple;
        }
        else if (GameControllerScript.Instance.ThreeAwardGetBut > 0)
        {
            showButtonImage.sprite = threeGetAward_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.ThreeAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.ThreeMultiple;
        }
        else
        {
            beiShu = MultipleEnum.TwoMultiple;

            showButtonImage.sprite = twoGetAward_Sprite;
            getAwardNum.text = " ";
        }
    }

    /// <summary>
    /// The level's amount, rolled once in Start, so the shown, credited and multiplied amounts are
    /// the same.
    /// </summary>
    int redPackageNumber;

    /// <summary>
    /// Rolls the amount. Random.Range with ints leaves out the maximum, so 20 to 25 gives 20 to 24.
    /// </summary>
    int rollRedPackageNumber
    {
        get
        {
            Debug.Log("通关获得的红包的条件:  " + GameControllerScript.Instance.LevelNum + "是否是老用户:  " + WXMenagerScript.WXHasWithdrawal);
            // Players with WXHasWithdrawal 1 get 20 to 24. Others get 80 up to level 6, 30 to 32
            // up to level 21, 25 to 27 up to level 51, then 20 to 25.
            if (WXMenagerScript.WXHasWithdrawal == 1)
            {
                return UnityEngine.Random.Range(20, 25);

            }
            else
            {
                if (GameControllerScript.Instance.LevelNum <= 6)
                {

                    return 80;
                }
                if (GameControllerScript.Instance.LevelNum <= 21)
                {
                    return UnityEngine.Random.Range(30, 33);

                }
                else if (GameControllerScript.Instance.LevelNum <= 51)
                {
                    return UnityEngine.Random.Range(25, 28);
                }
                else
                {

                    return UnityEngine.Random.Range(20, 26);
                }
            }
        }
    }

    void GetAwardButtonOnClick() {
        // Set for every case, including 2x, which never plays a video.
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelLookVideo;
        switch (beiShu)
        {
            case MultipleEnum.TwoMultiple:
                // 2x credits the base amount once with no video, flags the bonus level as GetAward
                // does, and reloads; the return skips AdvPlayVideo.
                if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
                {
                    GameControllerScript.CreatRedPackageGetMoneyCount = 1;
                }
                GameControllerScript.Instance.RedPackgeNum += redPackageNumber;
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();

                GameControllerScript.Instance.LoadGameScenePlay();
                return;
            case MultipleEnum.ThreeMultiple:
                // Video cases only stage the amount and the rate; an amount of 30 at 8x stages
                // 240.
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 3;
                AdvertisingGetAwardScript.adv_BeiLV = 3;
                break;
            case MultipleEnum.EngitMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 8;
                AdvertisingGetAwardScript.adv_BeiLV = 8;
                break;
            case MultipleEnum.SiexMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 6;
                AdvertisingGetAwardScript.adv_BeiLV = 6;
                break;
            case MultipleEnum.TenMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 10;
                AdvertisingGetAwardScript.adv_BeiLV = 10;
                break;
        }
        AdvertisingGetAwardScript.AdvPlayVideo();
    }
    /// <summary>
    /// 通关直接领取收益
    /// </summary>
    public void GetAward()
    {
        GameControllerScript.Instance.RedPackgeNum += redPackageNumber;
        // Same bonus-level test as Start: CreatRedPackageGetMoneyCount is flagged on levels 1, 6,
        // 11 and so on.
        if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
        {
            GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        }
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();

        GameControllerScript.Instance.LoadGameScenePlay();

        // The ad steps below run after LoadGameScenePlay is called. Levels 1 to 5 skip them, odd
        // levels above 5 load an interstitial, and every level above 5 sets ReallyUI.showAD; level
        // 7 does both, level 8 only sets showAD.
        int tmpCurrnetLeval = GameControllerScript.Instance.LevelNum;
        if (tmpCurrnetLeval <= 5)
        {
            return;
        }
        if (tmpCurrnetLeval % 2 == 1)
        {
            CSJAdvController._instance.doLoadExpressInterstitialAd();
        }

        ReallyUI.showAD = true;
    }

    /// <summary>
    /// Chosen in Start and read by GetAwardButtonOnClick.
    /// </summary>
    private MultipleEnum beiShu;//倍数
    /// <summary>
    /// The truth panel starts hidden in Start; showTruth and closeTruth toggle it.
    /// </summary>
    public void showTruth()
    {
        truth.SetActive(true);
    }
    public void closeTruth()
    {
        truth.SetActive(false);
    }
}
