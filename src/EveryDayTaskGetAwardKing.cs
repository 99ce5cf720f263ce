/*
 * Runs the daily-task reward panel. Start shows the current red-packet balance with its yuan
 * estimate, the gold reward of the DailyTask row picked by the static EveryTaskID, and a feed ad.
 * The award button passes that reward and task id to AdvertisingGetAwardScript and plays a forced
 * video. The close button hides the feed ad and destroys the panel, and other code can also
 * destroy it through everyTaskGetAward_Action.
 */
using System;
using UnityEngine;

public class EveryDayTaskGetAwardKing : MonoBehaviour
{

    public UnityEngine.UI.Text showMoney_Text;

    public UnityEngine.UI.Button getAward_Button;

    public UnityEngine.UI.Text redNumber_Text;

    public UnityEngine.UI.Button cloaseGame;

    public static Action everyTaskGetAward_Action;

    public static int EveryTaskID;

    void Start()
    {
        // Shows 10000 coins as 1 yuan, cut down to whole cents: 12345 coins give 123 cents, shown
        // as 1.23.
        int money = (int)((float)(GameControllerScript.Instance.RedPackgeNum) / 10000 * 100d);

        showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum, (money / 100f).ToString("0.00"));

        everyTaskGetAward_Action = delegate {

            Destroy(gameObject);
        
        };

        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();

        cloaseGame.onClick.AddListener(CloseButton);

        getAward_Button.onClick.AddListener(LookVideoGetAward);

        // EveryTaskID must be a key loaded from DailyTask, or the lookup throws.
        redNumber_Text.text = StaticData.Ins.DailytaskDataAutoData[EveryTaskID].gold.ToString();
    }

    public void LookVideoGetAward() {

        AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.DailytaskDataAutoData[EveryTaskID].gold;

        AdvertisingGetAwardScript.adv_EveryDayTaskID = EveryTaskID;

        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.QiangZhiKanShiPin;

        AdvertisingGetAwardScript.AdvPlayVideo();
    
    }

    public void CloseButton() {

        UnityDoDesSingle<AdManager>.Get.DisFeedAd();

        Destroy(gameObject);
    }
   
}
