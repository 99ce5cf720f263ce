/*
 * Shows or hides an animated marker made of an Image and an Animator. Start publishes head_Action,
 * which hides the marker; the newest instance's Start replaces it. Unless the parent is tagged
 * TiXian while WXToken differs from "00000", Start enables the marker in the level-6
 * pending-packet case with no withdrawal yet. Guanbi hides it the same way head_Action does.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadShowScript : MonoBehaviour
{
    Image image;
    Animator ani;
    public static System.Action head_Action;
    void Start()
    {
        head_Action = () =>
        {
            transform.GetComponent<Image>().enabled = false;
            transform.GetComponent<Animator>().enabled = false;
        };
        if (WXMenagerScript.WXToken != "00000"&&transform.parent.tag=="TiXian")
        {
            return;
        }
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1)
        {          
            if (WXMenagerScript.WXHasWithdrawal == 0)//红包界面得到的火箭模型虽然gameobject是enable的，但是在canvas里面被作为子物体依旧是隐藏的
            {
                transform.GetComponent<Image>().enabled = true;
                transform.GetComponent<Animator>().enabled = true;
            }
        }
    }
    public void Guanbi()
    {
        transform.GetComponent<Image>().enabled = false;
        transform.GetComponent<Animator>().enabled = false;
    }

}
