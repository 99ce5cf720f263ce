/*
 * Start panel for a level, with a daily play limit kept in PlayerPrefs. A click is refused once
 * the limit reaches 0. Otherwise the tutorial may show and, while the ball is not moving, the UI
 * slides away and this panel's image and obj are hidden. GameIsOkScript lowers the limit by one on
 * each kick.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayGameUIScript : MonoBehaviour, IPointerClickHandler
{
    private PointerMoveScript pointer_Script;
    public GameObject obj;
    /// <summary>
    /// Plays left today; the first read seeds 60, and the value persists across runs.
    /// </summary>
    public static int Level_TodayMaxNum {
        get
        {
            if (!PlayerPrefs.HasKey("Level_TodayMaxNum"))
            {
                PlayerPrefs.SetInt("Level_TodayMaxNum", 60);
            }
            return PlayerPrefs.GetInt("Level_TodayMaxNum");
        }
        set
        {
            PlayerPrefs.SetInt("Level_TodayMaxNum", value);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if (GameControllerScript.Instance.LevelNum != 1)
        {
            obj.SetActive(true);
        }
        pointer_Script = GameObject.Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Level_TodayMaxNum <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日通关次数已达上限!");
            return;
        }

        //第一次点击的时候 给提示
        if (PlayerPrefs.GetInt("TeldenoXinShouZhiYincount") <= 7)
        {
            TeldenoXinShouZhiYin.TeldenoXinShou();
        }
        // This only acts while FootBallMove is false, so clicks during a kick change nothing.
        if (!GameControllerScript.Instance.FootBallMove)
        {
            GameObject.Find("GameSceneCanvas").GetComponent<UIMoveScript>().MoveUI();
            gameObject.GetComponent<Image>().enabled = false;
            obj.SetActive(false);
            // Level 1 skips obj in Start and skips the child Image here; later levels show both.
            if (GameControllerScript.Instance.LevelNum != 1)
            {
                transform.Find("Image").gameObject.SetActive(true);
            }
            

        }
    }

}
