using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Opens the level packet page on start when a packet was earned (CreatRedPackageGetMoneyCount
/// is 1).
/// </summary>
public class CreatLevelRedGetMoneyScript : MonoBehaviour
{
    void Start()
    {
        if (GameControllerScript.CreatRedPackageGetMoneyCount == 1)
        {
            CreatLevelRedPackagePage();
        }
    }

    #region CreatLevelRedPackagePage
    public void CreatLevelRedPackagePage()
    {
        Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/LevelRedPackagePageCanvas"));
    }
    #endregion
}
