using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI按钮父类
/// </summary>

public class UIButtonScript :UIManagerScript{
    /// <summary>
    /// 按钮不可交互重写
    /// </summary>
    /// <param name="_UIType"></param>
    /// <param name="closeOrOpen"></param>
    /// <param name="_ui"></param>
    public override void UISetEnable(System.Type _UIType, bool closeOrOpen, Transform[] _ui) {
        // Only forwards to the base, so behaviour matches UIManagerScript.UISetEnable.
        base.UISetEnable(_UIType,closeOrOpen,_ui);
    }
    

}
