using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 推荐页面: one RecommendAppIntor row per recommended app, with the icon downloaded for it.
/// </summary>
public class RecommendAppListScript : MonoBehaviour
{
    /// <summary>
    /// 列表的父物体
    /// </summary>
    public Transform content;
    /// <summary>
    /// 一行的预制体
    /// </summary>
    public GameObject appItem;

    void Start()
    {
        JArray apps = GetWEBDataScript.GetRecommendJsonData.JsonData_arr;
        List<Texture2D> icons = GetWEBDataScript.GetRecommendJsonData.icon_Texture;
        for (int i = 0; i < apps.Count; i++)
        {
            RecommendAppIntor row = Instantiate(appItem, content).GetComponent<RecommendAppIntor>();
            // Icons arrive one by one, so a late one is still missing.
            Texture icon = i < icons.Count ? icons[i] : null;
            row.SetAppMessage(icon, (string)apps[i]["app_name"], (string)apps[i]["app_size"], (string)apps[i]["app_intro"],
                (string)apps[i]["download_url"], (string)apps[i]["people"], (int)apps[i]["order"]);
        }
    }
}
