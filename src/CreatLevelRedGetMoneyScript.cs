using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Checks on start whether the first level-packet withdrawal flow applies; GetMoney1FD currently
/// does nothing.
/// </summary>
public class CreatLevelRedGetMoneyScript : MonoBehaviour
{
    void Start()
    {
        if (GameControllerScript.CreatRedPackageGetMoneyCount == 1)
        {
            GetMoney1FD();
        }
    }

    #region GetMoney1FD
    public void GetMoney1FD()
    {
    }
    #endregion
}
