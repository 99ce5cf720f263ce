/*
 * Each frame, while the RawImage still holds the texture named 默认头像, swaps in
 * WXMenagerScript.WXIcon once it is loaded; after that the check no longer matches.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowHeadScript : MonoBehaviour
{
    public RawImage raw;
    void Update()
    {
        if (raw.texture.name == "默认头像")
        {
            if (WXMenagerScript.WXIcon == null)
            {
                return;
            }
            else
            {
                raw.texture = WXMenagerScript.WXIcon;
            }
        }
    }
}
