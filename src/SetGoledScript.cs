using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gold display; RefreshGoldNum shows GoldNum, and the GoldNum setter calls it.
/// </summary>
public class SetGoledScript : MonoBehaviour
{
    private Text showGoldNum_Text;
    // Start is called before the first frame update
    void Start()
    {
        showGoldNum_Text = transform.Find("GoldNumText").GetComponent<Text>();
        RefreshGoldNum();
    }

    public void RefreshGoldNum()
    {
        showGoldNum_Text.text = GameControllerScript.Instance.GoldNum.ToString();
    }
}
