using UnityEngine;

/// <summary>
/// Download-app task: StartTask shows a download ad; once the player has opened the download
/// from it, JudgeTask (on the return to the game) marks the task done, so the next press of the
/// task page's button pays.
/// </summary>
public class DownLoadTaskTool : MonoBehaviour
{
    /// <summary>
    /// The download was opened from the ad and waits for the player's return.
    /// </summary>
    private bool taskStarted;

    public void StartTask()
    {
        UnityDoDesSingle<AdManager>.Get.ShowRewardAd();
    }

    /// <summary>
    /// AdManager hands the download ad's result here instead of paying a video reward.
    /// </summary>
    public void AdClose(bool lookEnd)
    {
        UnityDoDesSingle<AdManager>.Get.OnClickDownLoadTask = 0;
        taskStarted = lookEnd;
    }

    public void JudgeTask()
    {
        if (!taskStarted)
        {
            return;
        }
        taskStarted = false;
        PlayerPrefs.SetInt("count_ssdsd", 1);
        if (GameObject.Find("LoadingAppCanvas(Clone)") != null)
        {
            Loading_TaskPage_Script.RefreShowText_Loading();
        }
    }
}
