/*
 * Home-screen button that opens the GetMoney page. While ReallyUI.isCD is set, it instead shows a
 * toast asking the player to settle the level first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyButtonHomeScript : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(CreatGetMoney);
    }

    #region CreatGetMoney
    void CreatGetMoney()
    {
        if (ReallyUI.isCD == true)
        {
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }
        TeldenoXinShouZhiYin.TeldenoXinShou();
        Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoney"));
    }
    #endregion
}
