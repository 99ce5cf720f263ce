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
    /// Seconds from the stamp to the current web time.
    /// </summary>
    int WeatherDownTime()
    {
        return (int)(WEBTimeManagerScript.ParseTime(WEBTimeManagerScript.CurrentTime)
            - WEBTimeManagerScript.ParseTime(PlayerPrefs.GetString("ButtonTimerTask"))).TotalSeconds;
    }
}
