/*
 * Shows a reward popup for one of four sources: sign-in, online time, line task or daily task. The
 * static awardking_Enum picks the source, and callers set it, with linetaskID or everyDaytaskID,
 * before the popup starts. Start shows the balance and the amount for that source, then wires two
 * buttons: NextButton claims the base amount at once, and DoubleAwardGetBut hands three times the
 * amount to AdvertisingGetAwardScript and plays a video. Both buttons set count and call
 * AwardRedPackageNumber, which branches on the source. A direct claim credits RedPackgeNum,
 * advances that source's counter or saved task progress, rebuilds the related UI, hides the feed
 * ad and destroys the popup.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AccomplishRedPackgeScript : MonoBehaviour
{
    /// <summary>
    /// Sign-in amount for the next day: SingInNumber+1 picks the day, days 1 to 7 give 50, 50, 60,
    /// 60, 80, 80 and 100, and anything else gives 0; with SingInNumber 2 the case is 3, so 60.
    /// </summary>
    private int RedPackageNumber
    {
        get
        {
            switch (SingManagerScript.SingInNumber+1)
            {
                case 1:
                    return 50;
                 case 2:
                    return 50;
                 case 3:
                    return 60;
                case 4:
                    return 60;
                case 5:
                    return 80;
                case 6:
                    return 80;
                case 7:
                    return 100;
                default :
                    return 0;
            }
        }
    }
    /// <summary>
    /// Online-time amount for the next claim: OnLineGetAwardCount+1 gives 30, 30, 35 and 40 for
    /// claims 1 to 4; a fifth or later claim logs and gives 0.
    /// </summary>
    private int OnLineRedPackageNumber {
        get {

            switch (OnLineTimeManagerScript.OnLineGetAwardCount+1)
            {
                case 1:
                    return 30;
                case 2:
                    return 30;
                case 3:
                    return 35;
                case 4:
                    return 40;
                default:
                    {
                        Debug.Log("没有奖励领取的次数");
                        return 0;
                    }
            }
        }
    }
    public Text showMoney_Text;
    private Text showRedPackageNum;
    private GameObject nextButtonObj;
    private Button Next_BU;
    /// <summary>
    /// Chosen reward source; it is static so the opener can set it before this popup's Start reads
    /// it.
    /// </summary>
    public static GetAwardKing awardking_Enum;
    private Button Three_BUT;
    /// <summary>
    /// 1 for the direct claim and 2 for the video claim; AwardRedPackageNumber reads it to pick the
    /// branch.
    /// </summary>
    int count = 1;
    /// <summary>
    /// Indexes into LinetaskdateDataAutoDate and DailytaskDataAutoData; like awardking_Enum, the
    /// caller sets them before Start runs.
    /// </summary>
    public static int linetaskID = 0;
    public static int everyDaytaskID = 0;
    /// <summary>
    /// Static callback that AwardRedPackageNumber points at destroying this popup.
    /// </summary>
    public static Action Action_AwardRedPackageNumber;
    // Start is called before the first frame update
    void Start()
    {
        // Balance in yuan is RedPackgeNum / 10000, cut rather than rounded to two places: 12345
        // gives 1.2345, then 123.45, int 123, so "1.23".
        float tmpChangeNum = (GameControllerScript.Instance.RedPackgeNum) / 10000f;
        showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum, ((int)(tmpChangeNum * 100) / 100f).ToString("0.00"));
        //根据不同的奖励类型 显示不同的奖励个数
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();

        showRedPackageNum = transform.Find("AwardNumberText").GetComponent<Text>();
        Debug.Log(awardking_Enum);
        // The amount shown comes from the same property or table entry that AwardRedPackageNumber
        // later credits for that source.
        switch (awardking_Enum)
        {
            case GetAwardKing.singin:
                showRedPackageNum.text = RedPackageNumber.ToString();
                break;
            case GetAwardKing.online:
                showRedPackageNum.text = OnLineRedPackageNumber.ToString();
                break;
            case GetAwardKing.lineTask:
                showRedPackageNum.text = StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod.ToString();
                break;
            case GetAwardKing.everyDay:
                showRedPackageNum.text = StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold.ToString();
                break;
            default:
                Debug.Log("没找到对应的类型");
                break;
        }

        Next_BU = transform.Find("NextButton").GetComponent<Button>();
        Three_BUT = transform.Find("DoubleAwardGetBut").GetComponent<Button>();
        nextButtonObj = transform.Find("NextButton").gameObject;
        Next_BU.onClick.AddListener(GetRedPackageNum);//默认直接领取
        Three_BUT.onClick.AddListener(ThreeGetRedPackageNum);
        CSJAdvController._instance.doLoadExpressInterstitialAd();
    }


    public void GetRedPackageNum()  //这种情况会有多种显示  只是领取一样
    {

        count = 1;
        AwardRedPackageNumber();
    }

    void ThreeGetRedPackageNum()
    {
        count = 2;
        AwardRedPackageNumber();

    }

    public void AwardRedPackageNumber()
    {
        // Assigned on every claim, so the static callback targets the popup that made the latest
        // call.
        Action_AwardRedPackageNumber = () =>
        {
            Destroy(gameObject);
        };
        switch (awardking_Enum)
        {

            case GetAwardKing.singin:   //签到之后领取的奖励   签到完领取 3倍
                if (count == 1)
                {
                    // Credit comes before SingInNumber++ because RedPackageNumber reads that
                    // counter; in the other order the next day's amount would be credited.
                    GameControllerScript.Instance.RedPackgeNum += RedPackageNumber;
                    SingManagerScript.SingInNumber++;
                    // The sign-in canvas is found by its clone name and child path, and
                    // CreatSinginNum rebuilds its day list; then weatherSings is set to 1 and
                    // Action_ButtonSing is invoked.
                    GameObject parentGameobj = GameObject.Find("SinginCanvas(Clone)").transform.Find("SinginBGImage/SingInBG").gameObject;
                    parentGameobj.GetComponent<CreatSingInScript>().CreatSinginNum();
                    SinginTanhaoShwo.weatherSings = 1; 
                    SingInbutScript.Action_ButtonSing.Invoke();
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                    Destroy(gameObject);
                }
                else {
                    // Video path: the source and the tripled amount go into static fields on
                    // AdvertisingGetAwardScript before AdvPlayVideo, and this popup is not
                    // destroyed here.
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SinginLookVideo;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = RedPackageNumber * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.online:   //时间场景中获得的奖励   领取 3倍
                if (count == 1)
                {
                    // Same order rule as sign-in: the credit comes before OnLineGetAwardCount++
                    // because OnLineRedPackageNumber reads that counter.
                    GameControllerScript.Instance.RedPackgeNum += OnLineRedPackageNumber;
                    OnLineTimeManagerScript.OnLineGetAwardCount++;
                    GameObject.Find("SinginCanvas(Clone)").transform.Find("OnLineBGImage/OnLineAwardShow").GetComponent<OnLineGetButScript>().CreatShowAwardUI();
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                    Destroy(gameObject);
                }
                else {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.OnLineLookVideo;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = OnLineRedPackageNumber * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.lineTask://初始任务中获得的奖励
                if (count == 1)
                {
                    // Credits the row's glod value, writes the claim into the saved line-task
                    // JSON, lowers the count of finished line tasks, then rebuilds the task list
                    // through LineOrEveryDayScript.
                    GameControllerScript.Instance.RedPackgeNum += StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod;
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, linetaskID, TaskDataEnum.progress, 1.3f);//领取之后当前页面盖掉
                    GameControllerScript.Instance.HaveNewLineTaskAccomplish--;
                    GameObject parentGameobj = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").gameObject;
                    parentGameobj.GetComponent<LineOrEveryDayScript>().CreatTaskList();
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                    Destroy(gameObject);
                }
                else {
                    // The task id is handed over as well, which the sign-in and online video paths
                    // do not do.
                    AdvertisingGetAwardScript.adv_LineTaskID = linetaskID;
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LineTaskVoido;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.everyDay:
                if (count == 1)
                {
                    // Same steps as the line task, but against the daily table, the evelyDayArr
                    // save and HaveNewTaskAccomplish.
                    GameControllerScript.Instance.RedPackgeNum += StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold;
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDaytaskID, TaskDataEnum.progress, 1.3f);//领取之后当前页面盖掉
                    GameControllerScript.Instance.HaveNewTaskAccomplish--;
                    GameObject parentGameobj = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").gameObject;
                    parentGameobj.GetComponent<LineOrEveryDayScript>().CreatTaskList();
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                    Destroy(gameObject);
                }
                else {
                    // On the daily video path the progress is saved before the video starts; the
                    // line-task video path saves nothing here.
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDaytaskID, TaskDataEnum.progress, 1.3f);//领取之后当前页面盖掉
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.EveryDayTaskVideo;
                    AdvertisingGetAwardScript.adv_EveryDayTaskID = everyDaytaskID;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold * 3;
                    //回调方法
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            // Any other source does nothing and leaves the popup open.
            default:
                return;


        }
    }
}
