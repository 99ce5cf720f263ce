/*
 * Extends UIManagerScript with sprite assignment; its UISetEnable only forwards to the base.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIImage子类
/// </summary>
public class UIImageScript :UIManagerScript{


    public override void UISetEnable(System.Type _UIType, bool closeOrOpen, Transform[] _ui) {
        base.UISetEnable(_UIType, closeOrOpen, _ui);
    }

    /// <summary>
    /// 设置Image图片,第一个参数精灵组,第二个参数 目标的Transform列表
    /// </summary>
    /// <param name="_sprite_arr"></param>
    /// <param name="ui_obj"></param>
    public void SetImageSprite(Sprite[] _sprite_arr, params Transform[] ui_obj) {
        // Pairs sprites and transforms by index. ui_obj must be at least as long as _sprite_arr,
        // and each target needs an Image.
        for (int i = 0; i < _sprite_arr.Length; i++) {
            ui_obj[i].transform.GetComponent<Image>().sprite = _sprite_arr[i];
        }
    }
}
