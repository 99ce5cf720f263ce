/*
 * Enforces a two-minute cooldown on this video button, using a web time string stored in
 * PlayerPrefs under GetMoneyDownTimes. Calling DownTime_Action starts the cooldown: it records the
 * current web time, disables the button and shows the countdown background. Update then shows the
 * remaining time each frame. Once two minutes have passed, it deletes the key and re-enables the
 * button.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class GetMoneyDownTimeScript : MonoBehaviour {

    public UnityEngine.UI.Text showDownText;

    public GameObject textBG;

    public UnityEngine.UI.Button LookVideo;

    public static Action DownTime_Action;

    void Start () {

        LookVideo = transform.GetComponent<UnityEngine.UI.Button>();

        // Restores the locked state after a reload while the stored stamp is less than two minutes
        // old.
        if (PlayerPrefs.HasKey("GetMoneyDownTimes") && ElapsedSeconds() < maxMintue * 60)
        {
            LookVideo.enabled = false;
            textBG.SetActive(true);
        }

        DownTime_Action = delegate {

            LookVideo.enabled = false;
            PlayerPrefs.SetString("GetMoneyDownTimes", WEBTimeManagerScript.CurrentTime);


            textBG.SetActive(true);
        
        };

    }

    int maxMintue = 2;

    void Update () {

        if (PlayerPrefs.HasKey("GetMoneyDownTimes"))
        {
            int chaNum = ElapsedSeconds();
            if (chaNum < maxMintue * 60)
            {
                textBG.SetActive(true);

                // Derives the countdown from the elapsed seconds: 5 s gives 1 and 54, shown as
                // 01:54, and 75 s gives 0 and 44, shown as 00:44.
                int houFen = 1 - chaNum / 60;

                int houMiao = 59 - chaNum % 60;

                if (houMiao >= 10)
                {
                    showDownText.text = "0" + houFen.ToString() + ":" + houMiao.ToString();
                }
                else {
                    showDownText.text = "0" + houFen.ToString() + ":0" + houMiao.ToString();
                }

                showDownText.text += " 后可再次观看视频";

            }
            else
            {

                PlayerPrefs.DeleteKey("GetMoneyDownTimes");
                LookVideo.enabled = true;
                textBG.SetActive(false);
            }
        }

    }

    int ElapsedSeconds()
    {
        string now = WEBTimeManagerScript.CurrentTime;

        string stamp = PlayerPrefs.GetString("GetMoneyDownTimes");

        int[] currenTime = GetTimeSqite(now);
        int[] everyTime = GetTimeSqite(stamp);

        int everyTime_NianCha = currenTime[0] - everyTime[0];
        int everyTime_YueCha = currenTime[1] - everyTime[1];
        int everyTime_RiCha = currenTime[2] - everyTime[2];
        int everyTime_ShiCha = currenTime[3] - everyTime[3];
        int everyTime_FenCha = currenTime[4] - everyTime[4];
        int everyTime_MiaoCha = currenTime[5] - everyTime[5];

        // Treats every month as 30 days and every year as 360 days, so the result is only exact
        // when both times fall in the same month.
        int XiangChaMiaoShu = everyTime_NianCha * 12 * 30 * 24 * 3600 + everyTime_YueCha * 30 * 24 * 3600 + everyTime_RiCha
            * 24 * 3600 + everyTime_ShiCha * 60 * 60 + everyTime_FenCha * 60 + everyTime_MiaoCha;

        return XiangChaMiaoShu;

    }

    /// <summary>
    /// 在次获得一个时间类 数据
    /// </summary>
    public int[] GetTimeSqite(string _str)
    {
        // Splits on '/', space and ':', so the string must list year, month, day, hour, minute and
        // second in that order. Any non-numeric part makes int.Parse throw.
        string regex = "[/]|[ ]|[:]";


        string[] infoArray = Regex.Split(_str, regex);

        int[] timeNumArray = new int[infoArray.Length];
        for (int i = 0; i < infoArray.Length; i++)
        {
            timeNumArray[i] = int.Parse(infoArray[i]);
        }
        return timeNumArray;
    }
}
