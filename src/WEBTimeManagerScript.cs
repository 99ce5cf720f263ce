using System;
using System.Collections;
using System.Globalization;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The game's clock, on the GameController object. CurrentTime ("yyyy/MM/dd HH:mm:ss") is taken
/// from the game server once at start, else from the device, and then runs on with the game's own
/// clock; CurrentOnLineTime counts the seconds online. When the day of CurrentTime differs from the
/// day kept in PlayerPrefs, the daily refresh runs.
/// </summary>
public class WEBTimeManagerScript : MonoBehaviour
{
    public const string TimeFormat = "yyyy/MM/dd HH:mm:ss";
    public static string CurrentTime;
    public static int CurrentOnLineTime;

    /// <summary>
    /// Reads a time written in TimeFormat, such as CurrentTime or a stamp taken from it.
    /// </summary>
    public static DateTime ParseTime(string time)
    {
        return DateTime.ParseExact(time, TimeFormat, CultureInfo.InvariantCulture);
    }

    DateTime startTime;
    float onLineTime;
    bool timeReady;

    void Awake()
    {
        startTime = DateTime.Now;
        onLineTime = 0;
        CurrentOnLineTime = 0;
        CurrentTime = startTime.ToString(TimeFormat, CultureInfo.InvariantCulture);
        StartCoroutine(GetWebTime());
    }

    //从服务器获取一次时间,失败时使用本机时间
    IEnumerator GetWebTime()
    {
        UnityWebRequest request = UnityWebRequest.Get(HttpTool.ServerUrl + "/v1/time");
        yield return request.SendWebRequest();
        DateTime webTime;
        //服务器返回 {"code":0,"data":{"time":"yyyy/MM/dd HH:mm:ss"}}
        if (!request.isNetworkError && !request.isHttpError
            && DateTime.TryParseExact((string)JObject.Parse(request.downloadHandler.text).SelectToken("data.time"),
                TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out webTime))
        {
            startTime = webTime.AddSeconds(-onLineTime);
        }
        timeReady = true;
    }

    void Update()
    {
        onLineTime += Time.deltaTime;
        CurrentOnLineTime = (int)onLineTime;
        CurrentTime = startTime.AddSeconds(onLineTime).ToString(TimeFormat, CultureInfo.InvariantCulture);
        if (!timeReady)
        {
            return;
        }
        //新的一天刷新每日数据
        string today = CurrentTime.Substring(0, 10);
        if (PlayerPrefs.GetString("WEBTimeDay") != today)
        {
            PlayerPrefs.SetString("WEBTimeDay", today);
            GameControllerScript.Instance.EveryDayRefresh();
        }
    }
}
