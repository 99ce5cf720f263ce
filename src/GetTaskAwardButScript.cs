/*
 * Claim button on a task row: it reads the row's task id and kind from the TaskIDScript two levels
 * up and routes a click to the line-task or daily-task claim. Line tasks open the reward popup
 * after setting AccomplishRedPackgeScript's static source and id. Daily tasks first need video
 * plays left. A watch-video task plays one and registers a callback that starts a countdown; other
 * tasks either open the reward popup or instantiate a separate claim page.
 */
using DG.Tweening;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GetTaskAwardButScript : MonoBehaviour
{
    private Button getAwardTask;
    private int taskID;
    void Start()
    {
        getAwardTask = GetComponent<Button>();
        getAwardTask.onClick.AddListener(GetAwardTaskBUTTON);
        taskID = transform.parent.parent.GetComponent<TaskIDScript>().ID;//不需要改变、
    }

    void GetAwardTaskBUTTON()
    {
        // taskKing is read again on each click, while the id was cached in Start.
        if (transform.parent.parent.GetComponent<TaskIDScript>().taskKing == JsonDateNameEnum.lineArr)
            LineGetAwardRed();
        else
            EveryGetAwardRed();
    }

    private void LineGetAwardRed()
    {
        // The statics are set before CreatUGUI because AccomplishRedPackgeScript reads them in
        // Start.
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.lineTask;
        AccomplishRedPackgeScript.linetaskID = taskID;
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }

    public static Action GetEveryDayTask_Action;//视频回调领取每日任务中的视频
    private void EveryGetAwardRed()
    {
        // This check comes first, so with no video plays left no daily task can be claimed, even
        // one that plays no video.
        if (GameControllerScript.ThisTotalVideoNumber <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日广告次数以用完！");
            return;
        }
        if (StaticData.Ins.DailytaskDataAutoData[taskID].tasktype == 4)  // 看廣告
        {
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVodeo;
            AdvertisingGetAwardScript.adv_EveryDayTaskID = taskID;
            // The callback is stored statically for the video code to run; it adds the countdown
            // script to ButtonBG and saves WEBTimeManagerScript.CurrentTime under ButtonTimerTask.
            GetEveryDayTask_Action = () =>
            {
                Debug.Log("倒計時开始..................");
                transform.Find("ButtonBG").gameObject.AddComponent<DownTImeButtonScript>();
                PlayerPrefs.SetString("ButtonTimerTask", WEBTimeManagerScript.CurrentTime);
            };
            AdvertisingGetAwardScript.AdvPlayVideo();
        }
        else
            {
                // picktype 0 claims through the reward popup; any other value sets EveryTaskID and
                // then instantiates the ShowEveryTaskGetAwardSinginPage prefab.
                if (StaticData.Ins.DailytaskDataAutoData[taskID].picktype == 0) // 快速完成领取
                {
                    AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.everyDay;
                    AccomplishRedPackgeScript.everyDaytaskID = taskID;
                    MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
                }
                else//继续完成领取
                {
                    EveryDayTaskGetAwardKing.EveryTaskID = taskID;
                    UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Task/ShowEveryTaskGetAwardSinginPage"));
                }
            }
    }
}
