/*
 * Runs the download-task page. The start button shows the StarUI sprite while the saved Count is
 * 0, and GetAward otherwise. With Count at 0, the button starts a download task; otherwise it
 * claims the reward by sending statistics events, showing an award page, adding 1000 red-packet
 * coins, using up one of today's remaining tries and resetting Count. Other code can refresh the
 * remaining-count text and the sprite through RefreShowText_Loading.
 */
using System;
using UnityEngine;

public class Loading_TaskPage_Script : MonoBehaviour
{
    public UnityEngine.UI.Button startLoading_Button;

    public UnityEngine.UI.Button back_Button;

    public UnityEngine.UI.Text showNum;

    public Sprite GetAward,StarUI;

    public static Action RefreShowText_Loading;

    public int Count
    {
        get
        {
            if (!PlayerPrefs.HasKey("count_ssdsd"))
            {

                PlayerPrefs.SetInt("count_ssdsd", 0);
            }
            return PlayerPrefs.GetInt("count_ssdsd");
        }
        set
        {
            PlayerPrefs.SetInt("count_ssdsd", value);
        }
    }

    /// <summary>
    /// 今日任务剩余次数
    /// </summary>
    public static int Task_Today_LoadingAppNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("LoadingApp_Task"))
            {
                // Starts at 5 remaining tasks when no value is stored.
                PlayerPrefs.SetInt("LoadingApp_Task", 5);
            }
            return PlayerPrefs.GetInt("LoadingApp_Task");
        }
        set
        {
            PlayerPrefs.SetInt("LoadingApp_Task", value);
        }
    }

    void Start()
    {
        startLoading_Button.transform.GetComponent<UnityEngine.UI.Image>().sprite = Count == 0 ? StarUI : GetAward;
        startLoading_Button.onClick.AddListener(StartLoading);
        back_Button.onClick.AddListener(Back);

        RefreShowText_Loading = delegate
        {
            showNum.text = "今日剩余: " + Task_Today_LoadingAppNum.ToString() + "次";
            startLoading_Button.transform.GetComponent<UnityEngine.UI.Image>().sprite =Count ==0 ?StarUI : GetAward;
        };
        RefreShowText_Loading();


    }

    public void StartLoading()
    {

        if (Count == 0)
        {
            

            // Flags the ad manager before starting the task, then returns without giving a reward.
            UnityDoDesSingle<AdManager>.Get.OnClickDownLoadTask = 1;
            UnityDoDesSingle<DownLoadTaskTool>.Get.StartTask();
            return;
        }

        // The event sent depends on the active ad provider id: 0 sends one event, and any other
        // value sends another.
        if (UnityDoDesSingle<AdManager>.Get.AvdID == 0)
        {
            UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.DownLoadCSJTaskNum);

            UnityDoDesSingle<StatisticsManager>.Get.SendEvent();
            
        }
        else {
            UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.DownLoadYLBTaskNum);

            UnityDoDesSingle<StatisticsManager>.Get.SendEvent();
        }
        GameObject gameObj = Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage"));

        UnityDoDesSingle<StatisticsManager>.Get.SendEvent(StatisticsConfig.EventId.DownLoadTaskNum);

        Task_Today_LoadingAppNum--;
        
        ShowGetAwardScript showAward = gameObj.GetComponent<ShowGetAwardScript>();

        showAward.count = 1;

        showAward.awardNumber = 1000;
       
        // The award page shows 1000, and the balance receives the same 1000 coins.
        GameControllerScript.Instance.RedPackgeNum += 1000;

        // Resetting Count switches the button back to StarUI for the next task.
        Count = 0;
        showNum.text = "今日剩余: " + Task_Today_LoadingAppNum.ToString() + "次";
        startLoading_Button.transform.GetComponent<UnityEngine.UI.Image>().sprite = Count == 0 ? StarUI : GetAward;
    }

    public void Back()
    {
        Destroy(transform.parent.gameObject);
    }

}
