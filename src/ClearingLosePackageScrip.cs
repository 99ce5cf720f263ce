/*
 * Loss panel: shows this level's gold and, when the SwitchRedPackge preference is 1, the number of
 * levels left before a red packet. It offers a rewarded video for triple gold or a reload of
 * GameScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ClearingLosePackageScrip : MonoBehaviour {
    /// <summary>
    /// 通关状态
    /// </summary>
    Transform level_Text;

    /// <summary>
    /// 金币数量
    /// </summary>
    Text getGoldNum;


    /// <summary>
    /// 双倍得到金币的按钮
    /// </summary>
    Button douubleGet_But;

    /// <summary>
    /// 下一个红包按钮
    /// </summary>
    Button nextPackage_But;

    void Start() {
        level_Text = transform.Find( "LevelText" );
        getGoldNum = transform.Find( "ShowText/NumberText" ).GetComponent<Text>();
        douubleGet_But = transform.Find( "DoubleAwardGetBut" ).GetComponent<Button>();
        nextPackage_But = transform.Find( "NextButton" ).GetComponent<Button>();
        getGoldNum.text = GameControllerScript.Instance.AGetGold.ToString();


        if ( PlayerPrefs.GetInt( "SwitchRedPackge" ) == 1 ) {
            level_Text.gameObject.SetActive( true );
            // Counts down within blocks of five levels, from 5 to 1. LevelNum 6 gives 5, LevelNum
            // 7 gives 4, and LevelNum 10 gives 1.
            level_Text.GetComponent<Text>().text = "还差" + ( 5 - ( GameControllerScript.Instance.LevelNum - 1 ) % 5 ).ToString() + "关获得红包";
        }
        douubleGet_But.onClick.AddListener( DoubleGetGold );
        nextPackage_But.onClick.AddListener( NetPackage );

        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
    }


    /// <summary>
    /// 双倍金币
    /// </summary>
    void DoubleGetGold() {
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LoseGetLookVide;
        // Both static fields are set before AdvPlayVideo. The amount is three times AGetGold, so
        // 40 gold becomes 120.
        AdvertisingGetAwardScript.adv_GoldNumber = GameControllerScript.Instance.AGetGold * 3;
        AdvertisingGetAwardScript.AdvPlayVideo();
    }



    public void NetPackage() {
        // The feed ad shown in Start is hidden before the scene reloads.
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        SceneManager.LoadScene( "GameScene" );
    }
}
