/*
 * Talks to the game server for ad login, remote config, the newest APK, WeChat login and binding,
 * the red-packet coin balance and withdrawals. Each public call builds a query from Q-escaped
 * values and starts Send on the instance stored in httpTool, so calls must wait until Awake has
 * run. Send checks the transport, then the JSON code, and hands data to a callback that writes
 * results into static fields of other scripts. Results always arrive on a later frame, never
 * within the call.
 */
using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 游戏服务器的请求工具, on the GameController object. Every call is a GET with a query string,
/// sent in a coroutine; the answer is {"code":0 when done,"msg","data"}.
/// </summary>
public class HttpTool : MonoBehaviour
{
    /// <summary>
    /// Stays null until Awake runs; other scripts reach the coroutine host through it.
    /// </summary>
    public static HttpTool httpTool;

    /// <summary>
    /// 服务器地址 (a setting; the host resolves the host name).
    /// </summary>
    public static string ServerUrl = "http://game.example";

    private void Awake()
    {
        httpTool = this;
    }

    internal static AndroidJavaObject GetActivity()
    {
        return GameControllerScript.GetActivity();
    }

    /// <summary>
    /// 设备号, made once and kept.
    /// </summary>
    string DeviceId
    {
        get
        {
            // On first read, a random GUID in 32-digit form without dashes is made and kept, so
            // the same id goes to AdSLogin on later launches.
            if (!PlayerPrefs.HasKey("DeviceId"))
            {
                PlayerPrefs.SetString("DeviceId", Guid.NewGuid().ToString("N"));
            }
            return PlayerPrefs.GetString("DeviceId");
        }
    }

    /// <summary>
    /// Sends path?query and hands the answer's data to done when code is 0, else its msg to fail.
    /// </summary>
    IEnumerator Send(string pathAndQuery, Action<JToken> done, Action<string> fail = null)
    {
        // ServerUrl is joined to the path with no separator, so every path starts with a slash.
        UnityWebRequest www = UnityWebRequest.Get(ServerUrl + pathAndQuery);
        yield return www.SendWebRequest();
        // A transport or HTTP error gives fail a fixed message and never calls done; when fail is
        // null, the call just ends.
        if (www.isHttpError || www.isNetworkError)
        {
            Debug.Log(pathAndQuery + " : " + www.error);
            if (fail != null) fail("网络错误,请稍后再试");
            yield break;
        }
        // The body is parsed as a JSON object; a non-zero code passes the server's msg on to fail.
        JObject json = JObject.Parse(www.downloadHandler.text);
        if ((int)json["code"] != 0)
        {
            Debug.Log(pathAndQuery + " : " + json["msg"]);
            if (fail != null) fail((string)json["msg"]);
            yield break;
        }
        // done runs only for code 0 and receives the data member.
        done(json["data"]);
    }

    static string Q(string value)
    {
        // Null becomes an empty value, and characters such as & or = are percent-escaped, so a
        // value cannot split the query.
        return Uri.EscapeDataString(value ?? "");
    }

    //广告登录
    public void AdSLogin()
    {
        StartCoroutine(Send("/v1/ads/login?device=" + Q(DeviceId) + "&version=" + GameControllerScript.versionsDownLoad,
            (data) => { Debug.Log("登录服务器: " + data); }));
    }

    //刷新服务器里的文本内容和广告的显示
    public void RefreshWebData(Action action)
    {
        StartCoroutine(Send("/v1/config?version=" + GameControllerScript.versionsDownLoad, (data) =>
        {
            // action runs on success and on failure alike, so the caller always goes on; after a
            // failure, isFeed keeps its previous value.
            AdManager.isFeed = (bool)data["isFeed"];
            if (action != null) action();
        }, (msg) => { if (action != null) action(); }));
    }

    //最新的APK
    public void RefreshApk()
    {
        StartCoroutine(Send("/v1/apk?version=" + GameControllerScript.versionsDownLoad, (data) =>
        {
            // The version number and download URL are stored only on success; a failure leaves
            // them unchanged.
            GameControllerScript.versionsDownLoadOK = (int)data["version"];
            GameControllerScript.DownLoadApkUrl = (string)data["url"];
        }));
    }

    /// <summary>
    /// 微信登录: with the code from WeChat, or with the kept token when code is empty.
    /// </summary>
    public void WXSion(string code)
    {
        // A null or empty code logs in again with the kept WXToken; any other code is sent as
        // code.
        string query = string.IsNullOrEmpty(code) ? "token=" + Q(WXMenagerScript.WXToken) : "code=" + Q(code);
        StartCoroutine(Send("/v1/wx/login?" + query, (data) =>
        {
            // The returned token replaces the kept one, so the next empty-code login uses it.
            WXMenagerScript.WXToken = (string)data["token"];
            WXMenagerScript.WXName = (string)data["name"];
            WXMenagerScript.WXHasWithdrawal = (int)data["hasWithdrawal"];
            // The avatar loads in its own coroutine, so WXIcon is set only after the callbacks
            // below have run.
            StartCoroutine(GetIcon((string)data["icon"]));
            // VideoTimer_Action(wxLogin) is called after both a successful and a failed login.
            GameControllerScript.VideoTimer_Action(KaiPingEnum.wxLogin);
            if (GetMoneyMessagerScript.wxLoginRefreshMoney_Action != null)
            {
                GetMoneyMessagerScript.wxLoginRefreshMoney_Action();
            }
        }, (msg) => { GameControllerScript.VideoTimer_Action(KaiPingEnum.wxLogin); }));
    }

    //下载微信头像
    IEnumerator GetIcon(string url)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        // The true argument requests a readable texture.
        DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
        www.downloadHandler = texDl;
        yield return www.SendWebRequest();
        if (www.isHttpError || www.isNetworkError)
        {
            Debug.Log(www.error);
        }
        else
        {
            WXMenagerScript.WXIcon = texDl.texture;
        }
    }

    //查询微信绑定
    public void WXQuery(Action action)
    {
        StartCoroutine(Send("/v1/wx/query?token=" + Q(WXMenagerScript.WXToken), (data) =>
        {
            // bind is stored in WXQueryNum; action runs only on success.
            GameControllerScript.WXQueryNum = (int)data["bind"];
            if (action != null) action();
        }));
    }

    //服务器记录的红包币
    public void GetHBMaxNumber(Action<int> action)
    {
        StartCoroutine(Send("/v1/hb/max?token=" + Q(WXMenagerScript.WXToken), (data) =>
        {
            // The server's max reaches action only on success; a failure calls nothing.
            if (action != null) action((int)data["max"]);
        }));
    }

    //上传红包币数量
    public void UploadingHbMoney(int num)
    {
        // Sends num and ignores the reply's data.
        StartCoroutine(Send("/v1/hb/upload?token=" + Q(WXMenagerScript.WXToken) + "&num=" + num, (data) => { }));
    }

    /// <summary>
    /// 微信提现 fen 分; action runs only when the server paid.
    /// </summary>
    public void WXPay(int fen, Action action)
    {
        // Sends the amount in fen together with the current RedPackgeNum. On success, action runs
        // before the local counters and the toast; on failure, only the server's msg is shown.
        StartCoroutine(Send("/v1/wx/pay?token=" + Q(WXMenagerScript.WXToken) + "&fen=" + fen + "&num=" + GameControllerScript.Instance.RedPackgeNum, (data) =>
        {
            if (action != null) action();
            GetMoneyMessagerScript.WeatherGetMoney_Today += 1;
            WXMenagerScript.WXHasWithdrawal = 1;
            GameControllerScript.ToolMessage_Action("提现成功!");
            LoadingTask_Script.GetMoney_NumCishu += 1;
        }, (msg) => { GameControllerScript.ToolMessage_Action(msg); }));
    }
}
