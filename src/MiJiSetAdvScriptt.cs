/*
 * Shows this button and its tanhao marker only while the Android helper reports a lacking
 * permission and the level is above 6, rechecking every 0.1 seconds. On some levels, Start also
 * opens the CheatsPanelCanvas by itself if the check passes and no clone is open yet. Clicking the
 * button opens the panel unless a level is awaiting settlement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiJiSetAdvScriptt : MonoBehaviour {
    public GameObject tanhao;

    public Image miji;

    Button XIANZHI;

    // Start is called before the first frame update
    void Start()
    {

        XIANZHI = transform.GetComponent<Button>();

        XIANZHI.onClick.AddListener(XianZhiMiJI);

        // LevelNum % 6 == 1 together with LevelNum > 6 selects levels 7, 13, 19 and so on; level 1
        // also leaves remainder 1 but fails the second test.
        if (GameControllerScript.Instance.LevelNum % 6 == 1 && JudgeInstall() && GameControllerScript.Instance.LevelNum > 6)
        {
            if (GameObject.Find("CheatsPanelCanvas(Clone)") == null)
            {
                Instantiate(Resources.Load<GameObject>("UIPrefab/CheatsPanelCanvas"));
            }
        }
        StartCoroutine("MiJiIE");
    }

    IEnumerator MiJiIE()
    {
        while (true)
        {
            if (JudgeInstall() && GameControllerScript.Instance.LevelNum > 6)
            {
                tanhao.SetActive(true);
                transform.GetComponent<Button>().enabled = true;
                transform.GetComponent<Image>().enabled = true;
            }
            else
            {
                transform.GetComponent<Button>().enabled = false;
                transform.GetComponent<Image>().enabled = false;
                tanhao.SetActive(false);
            }


            yield return new WaitForSeconds(0.1f);

        }
    }

    public void XianZhiMiJI()
    {

        if (ReallyUI.isCD)
        {
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }


        // Unlike Start, this path opens a new panel without first checking for one that is already
        // open.
        Instantiate(Resources.Load<GameObject>("UIPrefab/CheatsPanelCanvas"));
    }

    public bool JudgeInstall()
    {
        AndroidJavaClass judgemantCls = new AndroidJavaClass("com.solrezo.install.Tool");

        return judgemantCls.CallStatic<bool>("lacksPermission", new object[] { YLBAdManager.GetActivity() });
    }
}
