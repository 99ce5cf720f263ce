using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Added at run time to a page's plain-claim or next button: hides its graphic and its click
/// for a few seconds, then shows them, so the video claim beside it is seen first.
/// </summary>
public class DownTimeShowUIScript : MonoBehaviour
{
    /// <summary>
    /// 隐藏的秒数
    /// </summary>
    float downTime = 3;

    void Awake()
    {
        SetShow(false);
        Invoke("ShowUI", downTime);
    }

    void ShowUI()
    {
        SetShow(true);
    }

    void SetShow(bool show)
    {
        GetComponent<Graphic>().enabled = show;
        GetComponent<Button>().enabled = show;
    }
}
