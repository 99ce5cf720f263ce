/*
 * Drives the buttons of a level red-packet page. A click either opens the withdrawal packet page
 * or plays a reward video, and a separate next-level button closes the page. Start publishes a
 * static action that destroys the page root, which is this object's grandparent, so other code can
 * close the page. The case of level 6 with a pending packet and no withdrawal yet is handled
 * separately in both Start and the click handler.
 */
using UnityEngine;
using UnityEngine.UI;
public class CreatPackagePageScript : MonoBehaviour
{
    public Text NextLevel;
    public static System.Action refreshRedPage_Action_Red;
    void Start()
    {
        // The static action is replaced by each instance's Start, so it always closes the most
        // recently started page.
        refreshRedPage_Action_Red = () =>
        {
            Destroy(transform.parent.parent.gameObject);
        };
        transform.GetComponent<Button>().onClick.AddListener(CreatRedPackage);
        // The next-level button is wired only when it is not level 6, or a withdrawal was made, or
        // WXToken differs from "00000". Otherwise the player has no way to skip.
        if (GameControllerScript.Instance.LevelNum != 6 || WXMenagerScript.WXHasWithdrawal == 1 || WXMenagerScript.WXToken != "00000")
        {
            NextLevel.gameObject.AddComponent<DownTimeShowUIScript>();
            NextLevel.GetComponent<Button>().onClick.AddListener(NextLevelLoadGameScene);
        }
    }
    #region CreatRedPackage
    public void CreatRedPackage()
    {
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXHasWithdrawal == 0)
        {
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas"));
            Destroy(transform.parent.parent.gameObject);
        }
        else
        {
            // Clears the pending-packet flag before the reward video plays for this page's award.
            GameControllerScript.CreatRedPackageGetMoneyCount = 0;
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo;
            AdvertisingGetAwardScript.AdvPlayVideo();
        }
    }
    #endregion

    #region NextLevelLoadGameScene
    public void NextLevelLoadGameScene()
    {
        // Resetting the count to 0 keeps CreatLevelRedGetMoneyScript from reopening the packet
        // page on its next Start.
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        Destroy(transform.parent.parent.gameObject);
    }
    #endregion
}
