using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Online-time rewards on the sign-in page: the claims made, and a claim button that opens the
/// claim popup once the next claim's time online has passed.
/// </summary>
public class OnLineGetButScript : MonoBehaviour
{
    /// <summary>
    /// Seconds online each of the four claims needs: 5, 10, 20 and 30 minutes.
    /// </summary>
    int[] onLineTimes = { 300, 600, 1200, 1800 };

    Text showTime;

    void Start()
    {
        showTime = transform.Find("GetAwardBut/Text").GetComponent<Text>();
        transform.Find("GetAwardBut").GetComponent<Button>().onClick.AddListener(GetOnLineAward);
        CreatShowAwardUI();
    }

    void Update()
    {
        ShowDownTime();
    }

    public void CreatShowAwardUI()
    {
        transform.Find("CountText").GetComponent<Text>().text = "已领取" + OnLineTimeManagerScript.OnLineGetAwardCount + "/" + onLineTimes.Length;
        ShowDownTime();
    }

    void ShowDownTime()
    {
        int count = OnLineTimeManagerScript.OnLineGetAwardCount;
        if (count >= onLineTimes.Length)
        {
            showTime.text = "已领完";
            return;
        }
        int left = onLineTimes[count] - WEBTimeManagerScript.CurrentOnLineTime;
        showTime.text = left <= 0 ? "领取" : (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
    }

    void GetOnLineAward()
    {
        int count = OnLineTimeManagerScript.OnLineGetAwardCount;
        if (count >= onLineTimes.Length)
        {
            GameControllerScript.ToolMessage_Action("在线奖励已领完!");
            return;
        }
        if (WEBTimeManagerScript.CurrentOnLineTime < onLineTimes[count])
        {
            GameControllerScript.ToolMessage_Action("在线时间未到!");
            return;
        }
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.online;
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }
}
