/*
 * Short-lived message popup. The caller sets ShowRecordMessageStr before Start runs, Start copies
 * it into the show Text, and the object destroys itself one second later.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowRecordUIImageScript : MonoBehaviour
{
    string showRecordMessageStr;
    public string ShowRecordMessageStr
    {
        get { return showRecordMessageStr; }
        set { showRecordMessageStr = value; }
    }
    public Text show;
    void Start()
    {
        Debug.Log(showRecordMessageStr);
        ShowRecordMessage();
        // Invoke looks the method up by its name string, so renaming DestroyThisEffect quietly
        // stops the timed destroy.
        Invoke("DestroyThisEffect", 1f);
    }

    #region ShowRecordMessage
    /// <summary>
    /// 显示记录状态
    /// </summary>
    public void ShowRecordMessage()
    {
        show.text = showRecordMessageStr;
    }
    #endregion

    #region DestroyThisEffect
    /// <summary>
    /// 销毁效果物体
    /// </summary>
    public void DestroyThisEffect()
    {
        Destroy(gameObject);
    }
    #endregion



}
