/*
 * Decides whether the download task may open, based on a province or city name read through an
 * Android Java class. GetCanOpenDownLoadTask calls its static initGecooder with the current
 * activity. It then sets IsCanOpenDownLoadTask to false when the returned name matches an entry of
 * IgnoreProvinceNameList, and to true otherwise. The flag stays false until that call runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationTool : UnityDoDesSingle<LocationTool>
{
    /// <summary>
    /// 省名
    /// </summary>
    public List<string> IgnoreProvinceNameList = new List<string>() {
        "北京市","上海市","广州市","深圳市"
    };

    public bool IsCanOpenDownLoadTask = false;

    /// <summary>
    /// 是否包含该省市名
    /// </summary>
    /// <param name="ProvinceName"></param>
    /// <returns></returns>
    bool ContainProvinceName(string ProvinceName)
    {
        foreach (string name in IgnoreProvinceNameList)
        {
            // The check looks for the returned name inside each list entry, so a name that is only
            // part of an entry still counts as a match.
            if (name.Contains(ProvinceName))
            {
                return true;
            }
        }
        return false;
    }

    public void GetCanOpenDownLoadTask()
    {
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.huitoos.install.GetAppTool");
        string provinceName = androidJavaClass.CallStatic<string>("initGecooder", HttpTool.GetActivity());
        Debug.Log("获取到的城市名字：" + provinceName);
        Debug.Log("获取到的城市名字：" + provinceName);
        if (ContainProvinceName(provinceName))
        {
            IsCanOpenDownLoadTask = false;
        }
        else
        {
            IsCanOpenDownLoadTask = true;
        }
    }
}
