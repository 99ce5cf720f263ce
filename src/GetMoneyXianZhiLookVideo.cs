/*
 * Shows how many videos are needed to withdraw the static moneyNum yuan, and how many the player
 * has watched, read from GameControllerScript.TotalVideoNumber. Once Start has bound
 * GetMoneyXianZhiLookVideo_Action, other code can call it to refresh the watched count. The video
 * button plays an ad in LookVideoAddNum mode, and the back button destroys the parent object.
 */
using System;
using UnityEngine;

public class GetMoneyXianZhiLookVideo : MonoBehaviour {

    public static float moneyNum;

    public UnityEngine.UI.Button lookVideo_Button;

    public UnityEngine.UI.Button bcak_Button;

    public UnityEngine.UI.Text showTextNum;

    public UnityEngine.UI.Text showText_CurrentNum;

    private UnityEngine.UI.Text showText;

    public static Action GetMoneyXianZhiLookVideo_Action;

	void Start () {

        showText = transform.Find("BgImage/LookVideoNum").GetComponent<UnityEngine.UI.Text>();

        GetMoneyXianZhiLookVideo_Action = delegate {

            showText_CurrentNum.text = "当前观看次数<color=red>" + GameControllerScript.TotalVideoNumber + "</color> 次";

        };

        GetMoneyXianZhiLookVideo_Action(); 

        showTextNum.text = string.Format("提现{0}元至少需要观看{1}次视频", moneyNum, GetMoneyLookVideoNum());

        bcak_Button.onClick.AddListener(BackButton);

        lookVideo_Button.onClick.AddListener(LookVideo);
	}

    public void LookVideo() {


        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoAddNum;

        AdvertisingGetAwardScript.AdvPlayVideo();

    }

    public void BackButton() {

        Destroy(transform.parent.gameObject);
    
    }

    /// <summary>
    /// Requires 28 videos per yuan, except 0.3 yuan, which needs 8. Amounts not listed, such as 5,
    /// return 0. The float cases match only exact values, so moneyNum must be set to one of these
    /// constants.
    /// </summary>
    private static int GetMoneyLookVideoNum() {
        switch (moneyNum)
        {

            case 0.3f:
                {
                   
                    return 8;
                }
            case 0.5f:
                {
          
                    return 14;
                }
            case 1:
                {
                    return 28;
                }
            case 2:
                {
                    return 56;
                }
            case 10:
                {

                    return 280;
                }
             case 20:
                
                return 560;

 
            default:
                return 0;

        }

    }
}
