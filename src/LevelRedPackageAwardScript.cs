/*
 * Award popup for a level red packet. On Start it shows a feed ad, picks an award, adds it to
 * RedPackgeNum, shows the new total in yuan and wires three buttons. In the level-6 case (pending
 * packet, no withdrawal yet), the award tops the balance up to 3500, and the back and record
 * buttons stay inert while WXToken equals "00000". In every other case the go button's image
 * becomes the continue sprite and the award is random. Both buttons that close the popup hide the
 * feed ad first.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelRedPackageAwardScript : MonoBehaviour
{
    public Text showMoney_Text;
    public Text showGetAward_Text;
    public Text showHaveMoney_Text;
    public Sprite continueGmae_Sprite;
    public Button goGetMoney_Button;
    public Button backPage_Button;
    public Button showGetMoneyRecord_Button;
    public Image gotoGetMoney_Image;
    int showGetAward;

    private void Start()
    {
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();

        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0)
        {
            if (GameControllerScript.Instance.RedPackgeNum < 3500)
            {
                // Example: with RedPackgeNum at 3200 the award is 300, which brings the total to
                // exactly 3500.
                showGetAward = 3500 - GameControllerScript.Instance.RedPackgeNum;
            }
            else
            {
                // Integer Random.Range excludes its upper bound, so this gives 150 to 169, while
                // the later branches use 121 and 171 to include 120 and 170.
                showGetAward = Random.Range(150, 170);
            }
        }
        else
        {
            gotoGetMoney_Image.sprite = continueGmae_Sprite;

            if (WXMenagerScript.WXHasWithdrawal == 0)//已经体现的领取为100~120，否则为150~170
            {
                // Past level 30 the award drops to the 100 to 120 range even when no withdrawal
                // has been made.
                showGetAward = GameControllerScript.Instance.LevelNum > 30 ? Random.Range(100, 121) : Random.Range(150, 171);
            }
            else
            {
                showGetAward = Random.Range(100, 121);
            }
        }

        GameControllerScript.Instance.RedPackgeNum += showGetAward;
        showGetAward_Text.text = showGetAward.ToString();
        // RedPackgeNum is shown divided by 10000 and truncated to two decimals. Example: 3517
        // becomes 0.3517, then 35, then 0.35, giving "0.35".
        showHaveMoney_Text.text = "累计金额 :" + ((int)(((float)GameControllerScript.Instance.RedPackgeNum / 10000) * 100) / 100f).ToString("0.00") + "元";

        goGetMoney_Button.onClick.AddListener(GOGetMoneyFunction);
        backPage_Button.onClick.AddListener(BackPageButtonFunction);
        showGetMoneyRecord_Button.onClick.AddListener(ShwoGetMoneyRecordFunction);
    }


    #region BackPageButtonFunction
    //返回页面点击函数
    public void BackPageButtonFunction()
    {
       
        // In the locked level-6 case the back button does nothing, which leaves the go button as
        // the only way out.
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0 && WXMenagerScript.WXToken == "00000")
        {
            return;
        }
        else
        {
            AdManager.Get.DisFeedAd();
            Destroy(transform.parent.gameObject);
        }
    }
    #endregion
    #region GOGetMoneyFunction
    //去获取页面点击函数
    public void GOGetMoneyFunction()
    {
        AdManager.Get.DisFeedAd();

        // Only the level-6 case opens the GetMoney page. Otherwise this button simply closes the
        // popup and play continues.
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0)
        {            
            Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoney"));//去获取界面由于提供网页所以这里不需要提供回调参数   
        }
        Destroy(transform.parent.gameObject);//移除本身界面
    }
    #endregion
    #region ShwoGetMoneyRecordFunction
    public void ShwoGetMoneyRecordFunction()
    {
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0 && WXMenagerScript.WXToken == "00000")
        {           
            return;
        }
        else
        {
            Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyRecordCanvas"));//记录界面里面已经判断了是否获取昵称和头像
        }
    }
    #endregion

}
