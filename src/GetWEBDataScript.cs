/*
 * Downloads a recommendation list as JSON and then each entry's icon, running both coroutines on
 * the MonoBehaviour passed to Init_GetWEBDataScript. GetJson parses the response's data array into
 * JsonData_arr and fills texture_Url from each row's icon_url. It then starts GetImage, which
 * fetches those URLs one at a time and appends the results to icon_Texture in URL order, so
 * icon_Texture[i] belongs to row i. Nothing signals completion, so readers must check JsonData_arr
 * for null and compare icon_Texture's count with the row count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
public class GetWEBDataScript
{
    /// <summary>
    /// Creates the shared instance on first read. It belongs to no GameObject, so
    /// Init_GetWEBDataScript must supply a host before any download can run.
    /// </summary>
    public static GetWEBDataScript GetRecommendJsonData//单例模式
    {
        get
        {
            if (instance == null)
            {
                instance = new GetWEBDataScript();
            }
            return instance;
        }
    }
    private static GetWEBDataScript instance;
    Coroutine jsonCoroutine;
    Coroutine imageCoroutine;
    MonoBehaviour mono;
    public List<Texture2D> icon_Texture;
    public string[] texture_Url;
    private JArray _jsonData_arr;
    private int count = 0;
    #region 初始化本脚本
    public void Init_GetWEBDataScript(MonoBehaviour _mono)
    {
        mono = _mono;
        // The icon coroutine is started from inside GetJson, so this one call drives both
        // downloads.
        jsonCoroutine = mono.StartCoroutine(GetJson());//在这里利用串链开启了webrequest协程
        // The list can be assigned after StartCoroutine because GetJson pauses at its first yield,
        // and nothing is added until GetImage runs later.
        icon_Texture = new List<Texture2D>();
        icon_Texture.Clear();
    }
    #endregion
    #region 获取json数据
    public JArray JsonData_arr
    {
        get { return _jsonData_arr; }
    }

    private IEnumerator GetJson()
    {
        using UnityWebRequest www=UnityWebRequest.Get("http://adrec.example:15003/v1/apprecommend");//   /v1/apprecommend申请服务器目录
        yield return www.SendWebRequest();
        if (www.isHttpError || www.isNetworkError)
        {
            UnityEngine.Debug.Log(www.error);
        }
        else
        {
            // The response body must be a JSON object. Its data field is expected to hold an array
            // of rows.
            JObject json = JObject.Parse(www.downloadHandler.text);//  向左转将格式化后的字符串赋值给json对象

            string state = json["data"].ToString(Formatting.None);//  向左转获取下载好的数据并转换为字符串

            // A JSON null serializes to the text null, so an empty response skips the icon
            // download and leaves JsonData_arr and texture_Url null.
            if (state != "null")
            {
                UnityEngine.Debug.Log(json["data"].ToString());
                _jsonData_arr = JArray.Parse(json["data"].ToString());
                texture_Url = new string[_jsonData_arr.Count];
                for (int i = 0; i < texture_Url.Length; i++)
                {
                   // Every row must carry an icon_url field.
                   texture_Url[i] = _jsonData_arr[i]["icon_url"].ToString();
                }

                imageCoroutine = mono.StartCoroutine(GetImage());
                mono.StopCoroutine(jsonCoroutine);
            }
        }
    }
    #endregion
    #region 获取图片资源
    private IEnumerator GetImage()
    {
        // count points at the URL being fetched and moves on after each download, failed or not.
        count = 0;
        while (count < texture_Url.Length)
        {
            using UnityWebRequest www = UnityWebRequest.Get(texture_Url[count].Trim('\"'));
            // Passing true keeps the downloaded texture readable from script.
            DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
            www.downloadHandler = texDl;
            yield return www.SendWebRequest();
            if (www.isHttpError || www.isNetworkError)
            {
                UnityEngine.Debug.Log(www.error);
                // A failed icon leaves its row's slot empty, and the next icon is fetched.
                icon_Texture.Add(null);
                count++;
            }
            else
            {
                icon_Texture.Add(texDl.texture);
                // On the last URL, count is not advanced and the coroutine stops itself. For
                // example, with 3 URLs, successes at count 0 and 1 advance, and the one at count 2
                // ends the loop.
                if (count < texture_Url.Length - 1)
                {                
                    count++;
                }
                else
                {
                    mono.StopCoroutine(imageCoroutine);//关闭该协程
                }
            }
        }
    }
    #endregion
}
