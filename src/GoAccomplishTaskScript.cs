/*
 * Go button on a task row: line tasks always jump to the football screen through HomeButtonScript,
 * while daily tasks pick their destination from the row's tasktype in the daily table.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoAccomplishTaskScript : MonoBehaviour
{
    private Button goAccomplish;
    void Start()
    {
        goAccomplish = GetComponent<Button>();
        goAccomplish.onClick.AddListener(ButGoToAccomplish);
    }

    void ButGoToAccomplish()
    {
        if (transform.parent.parent.GetComponent<TaskIDScript>().taskKing == JsonDateNameEnum.lineArr)
        {
            GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
            return;
        }
        int taskID = transform.parent.parent.GetComponent<TaskIDScript>().ID;
        // tasktype 0 goes to the levels, 1 opens sign-in, 2 opens the turntable, and 3 plays a
        // video with the LookVideoNum kind; other values do nothing.
        switch (StaticData.Ins.DailytaskDataAutoData[taskID].tasktype)
        {
            case 0://去闯关
                GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
                break;
            case 1://去签到
                MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
                break;
            case 2://去转盘
                MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
                break;
            case 3://看视频
                AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoNum;
                AdvertisingGetAwardScript.AdvPlayVideo();
                break;
            default:
                return;
        }
    }
}
