using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Start button for a level; each click spends one of today's level attempts.
/// </summary>
public class GameIsOkScript : MonoBehaviour, IPointerClickHandler
{
    private PointerMoveScript pointer_Script;
    public Image zhedang;
    // Kicks made by this button; the scene is loaded again for the next kick.
    private int myCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        pointer_Script = GameObject.Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the first click kicks and spends an attempt.
        if (pointer_Script != null && myCount == 0)
        {
            UnityDoDesSingle<StatisticsManager>.Get.StartLevel(GameControllerScript.Instance.LevelNum);
            // The tutorial hint shows only while its counter is at most 7 and only on level 1.
            if (PlayerPrefs.GetInt("TeldenoXinShouZhiYincount") <= 7 && GameControllerScript.Instance.LevelNum < 2) {
                TeldenoXinShouZhiYin.TeldenoXinShou();
            }
            pointer_Script.PlayGame();
            zhedang.enabled = true;
            // Spends one attempt from the daily cap kept in PlayerPrefs.
            PlayGameUIScript.Level_TodayMaxNum--;
            myCount++;
        }

    }
}
