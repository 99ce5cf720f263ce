using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cooldown on a task row's claim button after its watch-an-ad video, counted from the stamp in
/// PlayerPrefs "ButtonTimerTask" against the web time; while it runs the claim is blocked and
/// ButtonBG shows the time left.
/// </summary>
public class DownTImeButtonScript : MonoBehaviour
{
    int maxMintue = 2;

    Button getAward_But;

    Text showDownText;

    void Start()
    {
        getAward_But = transform.parent.GetComponent<Button>();
        showDownText = transform.Find("DownTimeText").GetComponent<Text>();
        Update();
    }

    void Update()
    {
        int chaNum = PlayerPrefs.HasKey("ButtonTimerTask") ? WeatherDownTime() : maxMintue * 60;
        if (chaNum < maxMintue * 60)
        {
            getAward_But.interactable = false;
            int left = maxMintue * 60 - chaNum;
            showDownText.text = (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
        }
        else
        {
            PlayerPrefs.DeleteKey("ButtonTimerTask");
            getAward_But.interactable = true;
            showDownText.text = "";
            Destroy(this);
        }
    }

    /// <summary>
    /// Seconds from the stamp to the current web time, months counted as 30 days as
    /// GetMoneyDownTimeScript counts them.
    /// </summary>
    int WeatherDownTime()
    {
        int[] cur = GetTimeSqite(WEBTimeManagerScript.CurrentTime);
        int[] old = GetTimeSqite(PlayerPrefs.GetString("ButtonTimerTask"));
        return (cur[0] - old[0]) * 12 * 30 * 24 * 3600 + (cur[1] - old[1]) * 30 * 24 * 3600 + (cur[2] - old[2]) * 24 * 3600
            + (cur[3] - old[3]) * 3600 + (cur[4] - old[4]) * 60 + (cur[5] - old[5]);
    }

    int[] GetTimeSqite(string _str)
    {
        string[] infoArray = Regex.Split(_str, "[/]|[ ]|[:]");
        int[] timeNumArray = new int[infoArray.Length];
        for (int i = 0; i < infoArray.Length; i++)
        {
            timeNumArray[i] = int.Parse(infoArray[i]);
        }
        return timeNumArray;
    }
}
