/*
 * Shows the download-task entry button only after the saved GetMoney_NumCishu count reaches 2 and
 * the location tool allows download tasks. Clicking the button opens LoadingAppCanvas unless a
 * level is awaiting settlement. Setting the count to 2 or more reveals the button at once through
 * ShowImage_Button, so a Start must have run first, because the delegate is assigned there.
 */
using System;
using UnityEngine;

public class LoadingTask_Script : MonoBehaviour
{
    public UnityEngine.UI.Image myImage;

    public UnityEngine.UI.Button loading_Task_Button;

    private static Action ShowImage_Button;

    public static int GetMoney_NumCishu
    {
        get
        {
            if (!PlayerPrefs.HasKey("GetMoney_NumCishu"))
            {
                PlayerPrefs.SetInt("GetMoney_NumCishu", 0);
            }
            return PlayerPrefs.GetInt("GetMoney_NumCishu");
        }
        set
        {
            PlayerPrefs.SetInt("GetMoney_NumCishu", value);

            if (GetMoney_NumCishu >= 2) {

                ShowImage_Button();
            }
        }

    }

    void Start()
    {
        Debug.Log("");
        bool dock = !UnityDoDesSingle<LocationTool>.Get.IsCanOpenDownLoadTask;
        // A reveal keeps to the location block and adds the listener only once, however often it
        // comes.
        ShowImage_Button = delegate
        {
            if (dock) return;
            myImage.enabled = true;
            loading_Task_Button.enabled = true;
            loading_Task_Button.onClick.RemoveListener(CreatLoadingUI);
            loading_Task_Button.onClick.AddListener(CreatLoadingUI);
        };
        // The non-short-circuit | always reads the count, which also writes its default of 0 the
        // first time.
        if ((GetMoney_NumCishu < 2) | dock)
        {
            myImage.enabled = false;
            loading_Task_Button.enabled = false;
        }
        else
        {
            loading_Task_Button.onClick.AddListener(CreatLoadingUI);
        }
    }

    public void CreatLoadingUI() {

        if (ReallyUI.isCD)
        {
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }


        Instantiate(Resources.Load<GameObject>("LoadingAppCanvas"));
    }

}
