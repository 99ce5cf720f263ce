using System;
using UnityEngine;

/// <summary>
/// On GameController: at start works out the gold earned while the game was away and opens the
/// offline page when there is some, else loads the game scene. The time the game is left is kept
/// in PlayerPrefs on quit and on pause.
/// </summary>
public class WeatherLoadPageOffLine : MonoBehaviour
{
    /// <summary>
    /// 离线获得的金币
    /// </summary>
    public static int goldNum;

    /// <summary>
    /// Offline rate: 2 gold a minute away, at most 8 hours (480 minutes), +10% a level of
    /// OFFLineNum. Example: two hours at level 1 give 120 * 2 * 1.1 = 264.
    /// </summary>
    const float goldPerMinute = 2;
    const double maxMinutes = 480;
    const string leaveTimeKey = "OFFLineLeaveTime";

    void Start()
    {
        goldNum = GetOFFLineGold();
        if (goldNum > 0)
        {
            MyToolsScript.Instance.CreatUGUI("UI/UIPage/OFFLineGetAwardCanvas");
        }
        else
        {
            MyToolsScript.Instance.CreatLoadSceneUGUI(SceneNameEnum.GameScene, UINameEnum.LoadingCanvas);
        }
    }

    /// <summary>
    /// 计算离线金币: 0 on the first start, when no leave time is kept.
    /// </summary>
    int GetOFFLineGold()
    {
        if (!PlayerPrefs.HasKey(leaveTimeKey))
        {
            return 0;
        }
        DateTime leaveTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(leaveTimeKey)));
        double minutes = Math.Min(Math.Max((DateTime.Now - leaveTime).TotalMinutes, 0), maxMinutes);
        return (int)(minutes * goldPerMinute * (1 + 0.1f * GameControllerScript.Instance.OFFLineNum));
    }

    void SaveLeaveTime()
    {
        PlayerPrefs.SetString(leaveTimeKey, DateTime.Now.ToBinary().ToString());
        PlayerPrefs.Save();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveLeaveTime();
        }
    }

    void OnApplicationQuit()
    {
        SaveLeaveTime();
    }
}
