/*
 * Handles the withdrawal panel: amount toggles put the chosen amount into getMoneyNumber through
 * GetMoney_Action, which Awake must bind before a toggle's Start calls it, and the withdraw button
 * runs SignWXLoad. SignWXLoad either starts a login through WXTool, or checks the balance, a
 * first-withdrawal case, a daily flag and a required video count. After those checks it passes a
 * deduction callback to HttpTool.WXPay. RedPackgeNum holds 10000 units per displayed unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyMessagerScript : MonoBehaviour {
   public GameObject head;
   public Button withdrawDeposit_Button; // 提现按钮
   public Text showMoney_Text;           // 打开提现面板红包余额text
   public static System.Action<float> GetMoney_Action;  // 委托 获取提现金额
   float getMoneyNumber;                              // 请求提取红包的个数

   public System.Action RefreshMoney_Action;          // 刷新余额显示委托

   public static System.Action RefreshTicket_Action;

   /// <summary>
   /// Daily flag kept in PlayerPrefs. The first read stores 0, and SignWXLoad refuses a withdrawal
   /// while the flag is 1.
   /// </summary>
   public static int WeatherGetMoney_Today {
      get {
         if (!PlayerPrefs.HasKey("WeatherGetMoney_Today"))
            PlayerPrefs.SetInt("WeatherGetMoney_Today", 0);
         return PlayerPrefs.GetInt("WeatherGetMoney_Today");
      }
      set {
         PlayerPrefs.SetInt("WeatherGetMoney_Today", value);
      }
   }



   private void Awake() {
      //委托方法绑定
      GetMoney_Action = (num) =>
      {
         getMoneyNumber = num;
      };
      RefreshMoney_Action = () =>
      {
         showMoney_Text.text = money;
      };
   }
   private void Start() {
      wxContrl=GameObject.Find("GameController").GetComponent<HttpTool>();
      //作用: 红包余额text
      RefreshMoney_Action();
      //作用: 点击提现按钮 向服务器发起提现请求
      withdrawDeposit_Button.onClick.AddListener(SignWXLoad);
      back_Button.onClick.AddListener(BackButton);
      tool=GameObject.Find("GameController").GetComponent<HttpTool>();
   
   }

   string money {
      get {
         // Truncates rather than rounds to two decimals: 12345 becomes 1.2345, times 100 gives
         // 123.45, the cast gives 123, and dividing by 100 shows "1.23".
         return ((int)((GameControllerScript.Instance.RedPackgeNum) / 10000f * 100) / 100f).ToString("0.00");
      }
   }




   #region 微信
   HttpTool tool;
   System.Action<int, int> action;

   public void setstring(string code) {
      Debug.Log("拉去微信" + code);
      WXMenagerScript.WXCode = code;
      Debug.Log(code);
      tool.WXSion(code);
   }

   HttpTool wxContrl;
   System.Action wxpayAction;
   public static System.Action wxLoginRefreshMoney_Action;
   public void SignWXLoad() {
      // With this token no withdrawal is made. The method stores a balance-redraw action, clears
      // _wxLogin and calls WXTool.LogIn, whose method-name argument matches setstring, then
      // returns.
      if (WXMenagerScript.WXToken == "00000") {
         wxLoginRefreshMoney_Action = () =>
         {
            showMoney_Text.text = money;
         };
         GameControllerScript._wxLogin = 0;
         Debug.Log("_splash:" + GameControllerScript._splash + "  _expressFeed:" + GameControllerScript._expressFeed + " _fullScreen:" + GameControllerScript._fullScreen + " _expressReward:" + GameControllerScript._expressReward 
         + "_wxLogin" +GameControllerScript._wxLogin);
         WXTool.LogIn("WithdrawPanel", "setstring");
         return;
      }
      if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
         GameObject.Find("MyMessagePageCanvas(Clone)/MyMessagePage/TaskBGImage/Image").GetComponent<HeadShowScript>().Guanbi();

      // The header is hidden and CreatRedPackageGetMoneyCount is reset to 0, which lets BackButton
      // close the panel on level 6 afterwards.
      head.SetActive(false);

      //重置次数
      GameControllerScript.CreatRedPackageGetMoneyCount = 0;

      if ((GameControllerScript.Instance.RedPackgeNum/10000f)>= getMoneyNumber) {
         // A first withdrawal of exactly 0.3, with no "NewUse_ssss" key and WXHasWithdrawal at 0,
         // sets the key and skips the daily, video and channel checks.
         if (PlayerPrefs.HasKey("NewUse_ssss")==false && WXMenagerScript.WXHasWithdrawal==0 && getMoneyNumber == 0.3f) {
            PlayerPrefs.SetInt("NewUse_ssss", 1);
         } else {
            Debug.Log("今日提现次数:  "+WeatherGetMoney_Today);
            if (WeatherGetMoney_Today == 1) { GameControllerScript.ToolMessage_Action("每日可提现一次,请明日再来!"); return; }

            // Example: 0.5 needs 14 watched videos. With fewer, the amount goes to
            // GetMoneyXianZhiLookVideo and its panel opens instead of paying.
            if (GameControllerScript.TotalVideoNumber < GetMoneyLookVideoNum()) {
               GetMoneyXianZhiLookVideo.moneyNum = getMoneyNumber;
               Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyLooKVideoPanelCanvas"));
               return;
            }
            else if (getMoneyNumber >= 10f) {
               GameControllerScript.ToolMessage_Action("该提现通道繁忙,请使用其他通道提现"); return;
            }

         }
         // The lambda reads getMoneyNumber when WXPay runs it, so a toggle change in between
         // alters the deduction. For 0.5 it removes 5000 from RedPackgeNum, and WXPay is sent 50.
         wxpayAction = () =>
         {
            float _money = getMoneyNumber * 10000;
            GameControllerScript.Instance.RedPackgeNum -= (int)(_money);
            showMoney_Text.text = money;
            RefreshMoney_Action();
         };

         wxContrl.WXPay((int)(getMoneyNumber * 100), wxpayAction);
      } else {
         GameControllerScript.ToolMessage_Action("余额不足!");
         GameControllerScript.CreatRedPackageGetMoneyCount = 0;
      }
   }

   #endregion
   #region 每日提现规则
   public Text DaiJinQUan;// 代金券
   public GameObject TiXian;
   public Button back_Button;
   public Transform getMoneyLookVideoNum;

   /// <summary>
   /// On level 6 the panel stays open while the count is nonzero. Otherwise the panel's parent
   /// object is destroyed.
   /// </summary>
   private void BackButton() {
      if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount != 0) return;
      Destroy(transform.parent.gameObject);
   }
   #endregion


   /// <summary>
   /// Matching is by exact float value, so a label parsed as "0.3" hits the 0.3f case, and any
   /// other amount needs 0 videos.
   /// </summary>
   private int GetMoneyLookVideoNum() {
      switch (getMoneyNumber) {
         case 0.3f:
            return 8;
         case 0.5f:
            return 14;
         case 1f:
            return 28;
         case 2f:
            return 56;
         case 10f:
            return 280;
         case 20f:
            return 560;
         default:
            return 0;
      }
   }
}
