/*
 * Shows WXMenagerScript.WXName and replaces the 默认头像 texture with WXIcon once the icon is
 * available. The avatar check is polled every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowMyWXMessageScript : MonoBehaviour
{
    public Text userName;
    public RawImage image;
    private void Start()
    {
        // The name is read only at Start, so a name that arrives later does not appear until a new
        // instance starts.
        if (WXMenagerScript.WXName != null)
        {
            userName.text = WXMenagerScript.WXName;
        }
    }
    void Update()
    {
        if (image.texture.name == "默认头像")
        {
            if (WXMenagerScript.WXIcon == null)
            {
                return;
            }
            else
            {
                image.texture = WXMenagerScript.WXIcon;
            }
        }
    }
}
