/*
 * Keeps this panel open only while the Android helper reports a lacking permission: Update checks
 * this every frame and destroys the panel once the check returns false. The set button opens the
 * app's system detail settings, and the close button destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatsSetScripts : MonoBehaviour {

    public Button close_Button, set_Button;

    private void Start()
    {
        
        set_Button.onClick.AddListener(GoAppDetailSetting);

        close_Button.onClick.AddListener(delegate {

            Destroy(gameObject);

        });

    }

    private void Update()
    {
        if (!JudgeInstall())
        {
            Destroy(this.gameObject);
        }
    }

    public bool JudgeInstall()
    {
        AndroidJavaClass judgemantCls = new AndroidJavaClass("com.solrezo.install.Tool");

        return judgemantCls.CallStatic<bool>("lacksPermission", new object[] { YLBAdManager.GetActivity() });
    }
    public void GoAppDetailSetting()
    {
        AndroidJavaClass judgemantCls = new AndroidJavaClass("com.solrezo.install.Tool");

        judgemantCls.CallStatic("goAppDetailSettingIntent", new object[] { YLBAdManager.GetActivity() });
    }

}
