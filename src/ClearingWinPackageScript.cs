/*
 * Win panel: shows this level's gold. The player can add that gold to GoldNum and open the
 * red-packet win canvas. Or they can start a rewarded video for three times the gold, leaving a
 * callback that closes this panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ClearingWinPackageScript : MonoBehaviour {
    /// <summary>
    /// 金币
    /// </summary>
    private Text getGoldNum;

    /// <summary>
    /// 双倍得到金币的按钮
    /// </summary>
    private Button douubleGet_But;

    /// <summary>
    /// 下一个红包按钮
    /// </summary>
    private Button nextPackage_But;

    /// <summary>
    /// 胜利金币文字
    /// </summary>
    public static Action winGold_Action;

    void Start() {
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
        getGoldNum = transform.Find( "ShowText/NumberText" ).GetComponent<Text>();
        douubleGet_But = transform.Find( "DoubleAwardGetBut" ).GetComponent<Button>();
        nextPackage_But = transform.Find( "NextButton" ).GetComponent<Button>();
        getGoldNum.text = GameControllerScript.Instance.AGetGold.ToString();
        douubleGet_But.onClick.AddListener( DoubleGetGold );
        nextPackage_But.onClick.AddListener( NetPackage );
    }

    /// <summary>
    /// 双倍金币
    /// </summary>
    private void DoubleGetGold() {
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.General;
        AdvertisingGetAwardScript.adv_GoldNumber = GameControllerScript.Instance.AGetGold * 3;
        // The callback is kept in the static winGold_Action and destroys this panel when invoked;
        // it does not run here.
        winGold_Action = () => {
            Destroy( gameObject );
        };
        AdvertisingGetAwardScript.AdvPlayVideo();
    }

    private void NetPackage() {
        // Only this path adds AGetGold to GoldNum in this class. It also resets FlyDistance to 0
        // before the next canvas replaces this panel.
        GameControllerScript.Instance.GoldNum += GameControllerScript.Instance.AGetGold;
        GameControllerScript.Instance.FlyDistance = 0;
        MyToolsScript.Instance.CreatUGUI( UINameEnum.ClearingWinRedPackageCanvas );
        Destroy( gameObject );
    }
}
