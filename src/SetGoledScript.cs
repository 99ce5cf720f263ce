using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gold display; RefreshGoldNum is empty, so the text is never set.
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
    }
}
