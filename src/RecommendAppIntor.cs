/*
 * Fills one recommended-app card through SetAppMessage, and opens the card's download link when
 * its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecommendAppIntor : MonoBehaviour
{
    [SerializeField]
    private RawImage icon_Image;

    [SerializeField]
    private Text appName_Text;

    [SerializeField]
    private Text appSize_Text;

    [SerializeField]
    private Text appIntor_Text;

    public string downLoadAppURL = null;

    [SerializeField]
    private Button downLoadApp;

    public int order;

    private void Start()
    {
        // The URL is read at click time, with surrounding double quotes trimmed. It starts null,
        // so SetAppMessage must set it before the first click.
        downLoadApp.onClick.AddListener(delegate { Debug.Log(downLoadAppURL.Trim('\"')); Application.OpenURL(downLoadAppURL.Trim('\"')); });
    }

    /// <summary>
    /// 设置推荐的App信息
    /// </summary>
    /// <param name="icon">App图标</param>
    /// <param name="appname">App名称</param>
    /// <param name="appsize">App大小</param>
    /// <param name="appIntor">App介绍</param>
    /// <param name="_downLoadAppURL">App下载链接</param>
    /// <param name="_order">与广告主沟通的合作次序</param>
    public void SetAppMessage(Texture icon, string appname, string appsize, string appIntor, string _downLoadAppURL,string people,int _order)
    {
        icon_Image.texture = icon;
        appName_Text.text = appname;
        appSize_Text.text = appsize + "     " + people + "人用它赚钱";
        appIntor_Text.text = "用户评测:" + appIntor ;
        order = _order;
        // order is 1-based: order 1 makes the card the first child of its parent, which fixes its
        // place in the list.
        this.transform.SetSiblingIndex(order-1);
        downLoadAppURL = _downLoadAppURL;
    }
}
