/*
 * Drives a timed red-packet button. A coroutine started in Awake calls weatherGetAward every
 * second. It counts the persisted currentOnTiem up to the wait (0 seconds for the first claim, 30
 * after), then marks the button claimable and clears the cooling flag. A click is refused while
 * cooling or when the count is 5. Otherwise it sets a random reward and an ad kind, plays the ad
 * and sets cooling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnLineRedPackageScript : MonoBehaviour {

   Text showDownTiem;
   public static Text showGetNum;

   WEBTimeManagerScript _timeOnLineRedPackage;

    private void Awake() {
      StartCoroutine("DownTimer");
   }
   void Start() {
      if (getAwardCountOnLine>5) {
         return;
      }
      _timeOnLineRedPackage = GameObject.Find("GameController").GetComponent<WEBTimeManagerScript>();

      getAward = transform.GetComponent<Button>();
      getAward.onClick.AddListener(GetOnLineRedPackageAward);

      showDownTiem = transform.Find("countDownTime_text").GetComponent<Text>();



   }

   /// <summary>
   /// Random.Range with ints excludes the maximum. Counts up to 3 give 120 to 159, and later ones
   /// give 100 to 149.
   /// </summary>
   private int MaxNumberAward {
      get { return getAwardCountOnLine<=3?160: 150; }
   }

   private int MinNumberAward {
      get { return getAwardCountOnLine <= 3?120: 100; }
   }

   public static int getAwardCountOnLine {
      get {
         if (!PlayerPrefs.HasKey("getAwardCountOnLine")) {
            PlayerPrefs.SetInt("getAwardCountOnLine", 1);
         }

         return PlayerPrefs.GetInt("getAwardCountOnLine");
      }
      // Writes are ignored once the stored count is 5 or more.
      set {
         if (PlayerPrefs.GetInt("getAwardCountOnLine") >=5) {
            return;
         }

         PlayerPrefs.SetInt("getAwardCountOnLine", value);
      }
   }

   public int currentGetAwardOnLineTime {
      get {
         return getAwardCountOnLine == 1 ? 0 : 30;
      }
   }



   Button getAward;

   public static System.Action Action_GetOnLineRedPackageAward;

   //30s
   //开
   void GetOnLineRedPackageAward() {
      if (weathercooling==1) {
         GameControllerScript.ToolMessage_Action("红包冷却中!");
         return;
      }
      if (5 - getAwardCountOnLine == 0) {
         GameControllerScript.ToolMessage_Action("领取次数已用尽"); return;
      }
      // Whoever invokes this action records WEBTimeManagerScript.CurrentOnLineTime and restarts
      // the countdown by zeroing currentOnTiem.
      Action_GetOnLineRedPackageAward = () =>
      {
         OnLineDownTimeGetAward = WEBTimeManagerScript.CurrentOnLineTime;
         currentOnTiem = 0;
      };
      AdvertisingGetAwardScript.adv_RedPackageNumber = Random.Range(MinNumberAward, MaxNumberAward);
      AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.RedPackageOnLineLookVide;
      AdvertisingGetAwardScript.AdvPlayVideo();
      PlayerPrefs.SetInt("weathercooling", 1);

   }

   /// <summary>
   /// 领取时上次红包领取时间
   /// </summary>
   public int OnLineDownTimeGetAward {
      get {
         if(!PlayerPrefs.HasKey("OnLineDownTimeGetAward")) {
            PlayerPrefs.SetInt("OnLineDownTimeGetAward", 0);
         }
         return PlayerPrefs.GetInt("OnLineDownTimeGetAward");
      }
      set {
         PlayerPrefs.SetInt("OnLineDownTimeGetAward", value);
      }
   }

   /// <summary>
   /// 当前倒数模拟时间
   /// </summary>
   public int currentOnTiem {
      // Stored in PlayerPrefs, so the countdown resumes across sessions instead of restarting.
      get {
         return PlayerPrefs.GetInt("currentOnTiem",0);
      }
      set {
         PlayerPrefs.SetInt("currentOnTiem",value);
      }
   }

   public int weathercooling {
      get {
         return PlayerPrefs.GetInt("weathercooling",0);
      }
      set {
         PlayerPrefs.SetInt("weathercooling", value);
      }
   }


   IEnumerator DownTimer() {
      while (true) {
         yield return new WaitForSeconds(1f);
         if (weatherGetAward())
            continue;
      }
   }
   /// <returns>是否可领取</returns>
   bool weatherGetAward() {
      if (currentOnTiem >= currentGetAwardOnLineTime) {
         weathercooling = 0;
         //可领取
         transform.GetComponent<Button>().enabled = true;
         showDownTiem.text = "可领取";
         return true;
      }
      
      // The increment happens inside this log call; removing the log would stop the countdown.
      Debug.Log("当前在线时长"+ ++currentOnTiem);
      // With a 30-second wait and 12 elapsed, the count becomes 13 and 17 remain: m is 0 and s is
      // 17, shown as 00:17. With 5 remaining it shows 00:05.
      int m = (currentGetAwardOnLineTime-currentOnTiem) / 60;
      int s = (currentGetAwardOnLineTime-currentOnTiem) % 60;

      string _m = m < 9 ? "0" + m : m.ToString();

      if (s <= 9)
         showDownTiem.text = _m + ":0"+ s;
      else
         showDownTiem.text = _m + ":" + s;
      return false;
   }
}
