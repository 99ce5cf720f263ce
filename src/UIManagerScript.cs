/*
 * Base for the UI helpers. UISetEnable sets enabled on the Button or Image component of each given
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI管理父类
/// </summary>
public class UIManagerScript {

    public virtual void UISetEnable(System.Type _UIType,bool closeOrOpen, Transform[] _ui) {
        // A null array is logged and ignored, and a type other than Button or Image changes
        // nothing.
        if (_ui==null) {
            Debug.Log("未找到组件");
            return;
        }
        if (_UIType== typeof(Button)) {
            for (int i = 0; i < _ui.Length; i++) {
                _ui[i].transform.GetComponent<Button>().enabled = closeOrOpen;
            }
        }
        if (_UIType == typeof(Image)) {
            for (int i = 0; i < _ui.Length; i++) {
                _ui[i].transform.GetComponent<Image>().enabled = closeOrOpen;
            }
        }
    }
}
