using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the task page. ID and taskKing are set right after Instantiate, so the row is
/// filled in Start: its name, reward and progress, and which of its go and claim buttons shows.
/// </summary>
public class TaskIDScript : MonoBehaviour
{
    public int ID;
    public JsonDateNameEnum taskKing;

    void Start()
    {
        SaveJsonScripts json = MyToolsScript.Instance.JsonController.ReadLitJson();
        string taskName;
        int level, gold, done;
        // 进度: 小于1进行中, 1可领取, 1.1看广告任务, 1.3已领取
        double progress;
        bool adTask = false;
        if (taskKing == JsonDateNameEnum.lineArr)
        {
            LinetaskdateDataAuto line = StaticData.Ins.LinetaskdateDataAutoDate[ID];
            level = line.level;
            gold = line.glod;
            progress = json.lineArr[ID - 1].progress;
            done = GameControllerScript.Instance.LevelNum - 1;
            // Same rule as GameControllerScript.LineTaskProgress: levels passed reach the task's level.
            if (progress < 1.25 && done >= level)
                progress = 1;
            taskName = "通过第" + level + "关";
        }
        else
        {
            DailytaskDataAuto day = StaticData.Ins.DailytaskDataAutoData[ID];
            level = day.level;
            gold = day.gold;
            progress = json.evelyDayArr[ID - 1].progress;
            done = progress >= 1 ? level : Mathf.RoundToInt((float)(progress * level));
            adTask = day.tasktype == 4;
            switch (day.tasktype)
            {
                case 0: taskName = "闯关" + level + "次"; break;
                case 1: taskName = "每日签到"; break;
                case 2: taskName = "转盘抽奖" + level + "次"; break;
                case 3: taskName = "观看视频" + level + "次"; break;
                default: taskName = "观看广告"; break;
            }
        }
        transform.Find("TaskNameText").GetComponent<Text>().text = taskName;
        transform.Find("AwardText").GetComponent<Text>().text = "+" + gold + "红包币";
        transform.Find("ProgressText").GetComponent<Text>().text = Mathf.Min(done, level) + "/" + level;

        Transform getBut = transform.Find("ButBG/GetAwardBut");
        bool claimed = progress >= 1.25;
        bool canGet = !claimed && progress >= 1;
        transform.Find("ButBG/GoBut").gameObject.SetActive(!claimed && !canGet);
        getBut.gameObject.SetActive(canGet);
        transform.Find("ButBG/FinishImage").gameObject.SetActive(claimed);
        // The watch-an-ad task keeps its cooldown when the list is rebuilt.
        if (canGet && adTask && PlayerPrefs.HasKey("ButtonTimerTask"))
            getBut.Find("ButtonBG").gameObject.AddComponent<DownTImeButtonScript>();
    }
}
