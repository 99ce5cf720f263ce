/*
 * Shows the red packet balance in a child Text and exposes a static refresh action, so other code
 * can redraw the label after the balance changes.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetRedPackgeScript : MonoBehaviour
{
    private Text showRedPackgeNum_Text;

    public static Action refreshRedPackage_Action;
    // Start is called before the first frame update
    void Start()
    {
        showRedPackgeNum_Text = transform.Find("Text").GetComponent<Text>();
        // Each Start overwrites the static action, so it redraws only the latest instance's label.
        refreshRedPackage_Action = () =>
        {
            RefreshRedPackgeNum();
        };
        RefreshRedPackgeNum();
    }



    public void RefreshRedPackgeNum()
    {
        showRedPackgeNum_Text.text = GameControllerScript.Instance.RedPackgeNum.ToString();
    }
}
