/*
 * Offline-earnings panel that shows WeatherLoadPageOffLine.goldNum. The single claim adds that
 * gold and loads the game scene. The triple claim only sets an ad kind and three times the amount,
 * then plays the ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class OFFLineGetAwardScript : MonoBehaviour {
    public Button oneGetAward_But;
    public Button ThreeGetAward_But;
    public GameObject onGetAward;
    public Text showGoldNum;


    private void Awake() {
        //添加歇菜组件
        onGetAward.AddComponent<DownTimeShowUIScript>();
        showGoldNum.text = (WeatherLoadPageOffLine.goldNum).ToString();
        oneGetAward_But.onClick.AddListener(OneGetAward);
        ThreeGetAward_But.onClick.AddListener(ThreeGetAward);
    }

    void OneGetAward() {
        GameControllerScript.Instance.GoldNum += WeatherLoadPageOffLine.goldNum;
        //加载场景
        GameControllerScript.Instance.LoadGameScenePlay();
    }

    void ThreeGetAward() {
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.OFFLineGoldLookVideo;

        // For 150 gold the ad reward is 450.
        AdvertisingGetAwardScript.adv_GoldNumber = WeatherLoadPageOffLine.goldNum * 3;
        AdvertisingGetAwardScript.AdvPlayVideo();
    }
}
