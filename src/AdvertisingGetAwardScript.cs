/*
 * Pays the reward for whichever watch-a-video button started the current video. Every input is a
 * static field that VideoClose reads only when the video closes, so lookvideoKing, the adv_*
 * amounts or ids and skillNumberCount must keep the starting button's values until then.
 * VideoClose credits coins or gold, bumps counters and rebuilds or opens the page involved. The
 * task cases share ClaimTask, and two cases share ShowAward.
 */
using UnityEngine;

/// <summary>
/// Rewarded-video entry for every watch-a-video button: the caller sets lookvideoKing and the
/// adv_* values, then calls AdvPlayVideo; AdManager reports back through VideoClose.
/// </summary>
public class AdvertisingGetAwardScript
{
    /// <summary>
    /// Chooses the branch of VideoClose; because it is read only at close time, it has to still
    /// hold the kind set by the button that started the video.
    /// </summary>
    public static LookVideoEnumKing lookvideoKing;
    /// <summary>
    /// 看完视频获得的红包币
    /// </summary>
    public static int adv_RedPackageNumber;
    /// <summary>
    /// 看完视频获得的金币
    /// </summary>
    public static int adv_GoldNumber;
    /// <summary>
    /// Id of the main-line task in lineArr that the LineTaskVoido case marks claimed.
    /// </summary>
    public static int adv_LineTaskID;
    /// <summary>
    /// Id of the daily task: ClaimTask's key in evelyDayArr for the two daily claim cases, and the
    /// index into DailytaskDataAutoData whose gold the LookVodeo case pays.
    /// </summary>
    public static int adv_EveryDayTaskID;
    /// <summary>
    /// 通关红包的倍数 (10, 8, 6 or 3)
    /// </summary>
    public static int adv_BeiLV;
    /// <summary>
    /// 1 to 4: force, speed, elasticity, offline
    /// </summary>
    public static int skillNumberCount;

    /// <summary>
    /// Only starts the video and pays nothing. Payment comes later through VideoClose, when
    /// AdManager does not route the close to the download task.
    /// </summary>
    public static void AdvPlayVideo()
    {
        UnityDoDesSingle<AdManager>.Get.ShowRewardAd();
    }

    /// <summary>
    /// Called when the video closes; only a video watched to its end is counted and paid.
    /// </summary>
    public static void VideoClose(bool lookEnd)
    {
        // An unfinished video changes no counter; the player only gets a toast.
        if (!lookEnd)
        {
            GameControllerScript.ToolMessage_Action("视频未看完,无法获得奖励");
            return;
        }
        // Counts every finished video, whatever its kind, before that kind's own reward.
        GameControllerScript.TotalVideoNumber++;
        // There is no default branch, so a kind without a case here gets only the count above.
        switch (lookvideoKing)
        {
            // Credits adv_RedPackageNumber, moves SingInNumber one day on and redraws the days, so
            // CreatSinginNum marks the new day signed. It finds the page by its clone name, so the
            // sign-in canvas must be open when the video closes.
            case LookVideoEnumKing.SinginLookVideo://签到3倍
                GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
                SingManagerScript.SingInNumber++;
                GameObject.Find("SinginCanvas(Clone)").transform.Find("SinginBGImage/SingInBG").GetComponent<CreatSingInScript>().CreatSinginNum();
                SinginTanhaoShwo.weatherSings = 1;
                SingInbutScript.Action_ButtonSing.Invoke();
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
                break;
            // Has the same shape as the sign-in case but counts an online claim. It also relies on
            // SinginCanvas(Clone) being open, because its panel is found under that canvas.
            case LookVideoEnumKing.OnLineLookVideo://在线奖励3倍
                GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
                OnLineTimeManagerScript.OnLineGetAwardCount++;
                GameObject.Find("SinginCanvas(Clone)").transform.Find("OnLineBGImage/OnLineAwardShow").GetComponent<OnLineGetButScript>().CreatShowAwardUI();
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
                break;
            // ClaimTask pays and marks the task, then HaveNewLineTaskAccomplish drops by one.
            case LookVideoEnumKing.LineTaskVoido://主线任务3倍
                ClaimTask(JsonDateNameEnum.lineArr, adv_LineTaskID);
                GameControllerScript.Instance.HaveNewLineTaskAccomplish--;
                AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
                break;
            // Both daily cases claim the same way and lower HaveNewTaskAccomplish. They differ
            // only in the follow-up call: the red-packet award here, everyDayTaskGetAward_Action
            // in the next case.
            case LookVideoEnumKing.EveryDayTaskVideo://每日任务3倍
                ClaimTask(JsonDateNameEnum.evelyDayArr, adv_EveryDayTaskID);
                GameControllerScript.Instance.HaveNewTaskAccomplish--;
                AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
                break;
            case LookVideoEnumKing.QiangZhiKanShiPin://每日任务看视频领取
                ClaimTask(JsonDateNameEnum.evelyDayArr, adv_EveryDayTaskID);
                GameControllerScript.Instance.HaveNewTaskAccomplish--;
                EveryDayTaskGetAwardKing.everyTaskGetAward_Action();
                break;
            // Pays the task's gold from the static table instead of adv_RedPackageNumber. It
            // credits that amount to RedPackgeNum and shows it with count 1, the coin style of
            // ShowAward.
            case LookVideoEnumKing.LookVodeo://看广告任务:领取后冷却
                int taskGold = StaticData.Ins.DailytaskDataAutoData[adv_EveryDayTaskID].gold;
                GameControllerScript.Instance.RedPackgeNum += taskGold;
                ShowAward(taskGold, 1);
                GetTaskAwardButScript.GetEveryDayTask_Action();
                break;
            // Only advances today's watched-video count; nothing is credited.
            case LookVideoEnumKing.LookVideoNum://看视频任务的进度
                GameControllerScript.Instance.OnDayLookVideNum++;
                break;
            case LookVideoEnumKing.LookVideoAddNum://提现所需的观看次数
                GetMoneyXianZhiLookVideo.GetMoneyXianZhiLookVideo_Action();
                GetMoneyDownTimeScript.DownTime_Action();
                break;
            // skillNumberCount picks the attribute to raise by one and its PlayerPrefs flag.
            // attKing starts at Force, so case 1 needs no assignment. A value outside 1 to 4
            // raises nothing, yet still sets LookVideoUpLevelBut and redraws the Force row.
            case LookVideoEnumKing.SkillUpLookVideo://看视频升级,计数后下次金币不足时按钮变灰
                AttributeEnum attKing = AttributeEnum.Force;
                switch (skillNumberCount)
                {
                    case 1:
                        GameControllerScript.Instance.Force += 1;
                        PlayerPrefs.SetInt("ForceCountLookVideoing", 1);
                        break;
                    case 2:
                        GameControllerScript.Instance.Speed += 1;
                        PlayerPrefs.SetInt("SpeedCountLookVideoing", 1);
                        attKing = AttributeEnum.Speed;
                        break;
                    case 3:
                        GameControllerScript.Instance.Elastic += 1;
                        PlayerPrefs.SetInt("ElasticityCountLookVideoing", 1);
                        attKing = AttributeEnum.Elasticity;
                        break;
                    case 4:
                        GameControllerScript.Instance.OFFLineNum += 1;
                        PlayerPrefs.SetInt("OFFLineCountLookVideoing", 1);
                        attKing = AttributeEnum.OFFLine;
                        break;
                }
                // Set for every attribute, after the attribute's own flag.
                PlayerPrefs.SetInt("LookVideoUpLevelBut", 1);
                // Rebuilds the chosen attribute row under GameSceneCanvas, so that canvas has to
                // be in the scene.
                GameObject attParent = GameObject.Find("GameSceneCanvas/AttributeLevelBG");
                attParent.GetComponent<AttributeScript>().CreatAtt(attKing, attParent);
                break;
            // Nothing is credited here; the result is left to RotatiomGetAward on the open
            // turntable canvas.
            case LookVideoEnumKing.LuckyLookVideo://转盘
                GameObject.Find("LuckTurntableCanvas(Clone)").GetComponentInChildren<LuckyTruntableControllerScript>().RotatiomGetAward();
                break;
            // Adds adv_GoldNumber to gold, not to coins, and reloads the play scene.
            case LookVideoEnumKing.OFFLineGoldLookVideo://离线金币3倍
                GameControllerScript.Instance.GoldNum += adv_GoldNumber;
                GameControllerScript.Instance.LoadGameScenePlay();
                break;
            // Raises getAwardCountOnLine and shows the amount in the coin popup before notifying
            // the online red-packet script.
            case LookVideoEnumKing.RedPackageOnLineLookVide://在线红包
                GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
                OnLineRedPackageScript.getAwardCountOnLine++;
                ShowAward(adv_RedPackageNumber, 1);
                OnLineRedPackageScript.Action_GetOnLineRedPackageAward();
                break;
            // Pays adv_RedPackageNumber, then lowers the remaining-claim counter matching
            // adv_BeiLV; any other multiplier lowers none.
            case LookVideoEnumKing.LevelLookVideo://通关红包倍数领取
                GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
                switch (adv_BeiLV)
                {
                    case 10:
                        GameControllerScript.Instance.TenAwardGetBut--;
                        break;
                    case 8:
                        GameControllerScript.Instance.EnghtAwardGetBut--;
                        break;
                    case 6:
                        GameControllerScript.Instance.SiexAwardGetBut--;
                        break;
                    case 3:
                        GameControllerScript.Instance.ThreeAwardGetBut--;
                        break;
                }
                // BallLand has already raised LevelNum on the win, so after winning level 5
                // LevelNum is 6. Then (6 - 1) % 5 == 0 and the flag is set. The same holds after
                // levels 10, 15 and so on.
                if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
                {
                    GameControllerScript.CreatRedPackageGetMoneyCount = 1;
                }
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                GameControllerScript.Instance.LoadGameScenePlay();
                break;
            // Credits nothing directly; it opens the red-packet page and asks it to refresh.
            case LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo://关卡红包:打开红包页面(它自己发放红包币)
                Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas"));
                CreatPackagePageScript.refreshRedPage_Action_Red();
                break;
            // Pays the same gold as the offline case, plus hiding the feed ad before the reload.
            case LookVideoEnumKing.LoseGetLookVide://失败面板3倍金币
                GameControllerScript.Instance.GoldNum += adv_GoldNumber;
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();
                GameControllerScript.Instance.LoadGameScenePlay();
                break;
            // Pays gold and resets FlyDistance to 0, then opens the red-packet win panel and fires
            // winGold_Action.
            case LookVideoEnumKing.General://胜利面板3倍金币
                GameControllerScript.Instance.GoldNum += adv_GoldNumber;
                GameControllerScript.Instance.FlyDistance = 0;
                MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
                ClearingWinPackageScript.winGold_Action();
                break;
        }
    }

    /// <summary>
    /// Pays a task's video claim as its plain claim does: credits the coins, marks the task claimed
    /// (progress 1.3), rebuilds the open task list and hides the feed ad.
    /// </summary>
    static void ClaimTask(JsonDateNameEnum arr, int id)
    {
        // The amount comes from adv_RedPackageNumber, so callers must set it for task claims too.
        GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
        // id is the task's key within arr; this class passes only lineArr and evelyDayArr.
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(arr, id, TaskDataEnum.progress, 1.3f);
        // Finds the task page by its clone name, so that page has to be open when the video
        // closes.
        GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>().CreatTaskList();
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
    }

    /// <summary>
    /// Award popup; count 1 for coins, 2 for gold.
    /// </summary>
    static void ShowAward(int number, int count)
    {
        // Both fields are set after Instantiate, so the component's Awake sees the prefab's values
        // and only its later Start sees these.
        ShowGetAwardScript award = Object.Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage")).GetComponent<ShowGetAwardScript>();
        award.awardNumber = number;
        award.count = count;
    }
}
