/*
 * Button that opens the withdrawal record canvas. The click does nothing while
 * WXMenagerScript.WXToken equals "00000".
 */
using UnityEngine;
using UnityEngine.UI;
public class GetMoneyRecordShowUIScript : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(GetMoneryButtionRecord);
    }

    #region GetMoneryButtionRecord
    void GetMoneryButtionRecord()
    {
        if (WXMenagerScript.WXToken == "00000")
        {
            return;
        }
        Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyRecordCanvas"));//记录界面里面已经判断了是否获取昵称和头像
    }
    #endregion

}
