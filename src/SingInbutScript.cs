using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sign-in button: once a day it opens the sign-in claim popup.
/// </summary>
public class SingInbutScript : MonoBehaviour
{
    /// <summary>
    /// Run by the claim once paid: marks today signed, which the sign-in task counts.
    /// </summary>
    public static Action Action_ButtonSing = () =>
    {
        GameControllerScript.Instance.OnDayWeatherSingin = 1;
    };

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(SingInButton);
    }

    void SingInButton()
    {
        if (GameControllerScript.Instance.OnDayWeatherSingin != 0)
        {
            GameControllerScript.ToolMessage_Action("今日已签到!");
            return;
        }
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.singin;
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }
}
