/*
 * Writes the level label and sets a hint counting the levels left before a red packet level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 展示游戏关卡
/// </summary>
public class ShowLevelNumScript : MonoBehaviour
{
    public Transform ShowGetRedPackgeLevelNum;
    // Start is called before the first frame update
    void Start()
    {
        int lv = GameControllerScript.Instance.LevelNum;
        gameObject.GetComponent<Text>().text = "第" + lv + "关";
        MyToolsScript.Instance.GameObjectShowOrHide(true, ShowGetRedPackgeLevelNum.gameObject);
        // After these two calls the hint's object is left inactive.
        ShowGetRedPackgeLevelNum.gameObject.SetActive(false);
        // For lv 10, 10%5 = 0 and showGetNum is 5, so the text names this level; for lv 7, 7%5 = 2
        // and showGetNum is 3, so the text says 4 more.
        int showGetNum = 5 - (lv) % 5;
        if (showGetNum == 5)
        {
            ShowGetRedPackgeLevelNum.GetComponent<Text>().text = "通过本关获得红包";
        }
        else
        {
            ShowGetRedPackgeLevelNum.GetComponent<Text>().text = "还差" + (showGetNum + 1) + "关获得红包";
        }
    }

}
