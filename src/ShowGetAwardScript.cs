using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Award popup: the caller sets awardNumber and count right after creating it; Start shows them.
/// </summary>
public class ShowGetAwardScript : MonoBehaviour
{
    public int awardNumber;
    /// <summary>
    /// 1 红包币, 2 金币
    /// </summary>
    public int count;

    void Start()
    {
        transform.Find("AwardNumberText").GetComponent<Text>().text = awardNumber.ToString() + (count == 1 ? "红包币" : "金币");
        transform.Find("CloseButton").GetComponent<Button>().onClick.AddListener(Close);
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
