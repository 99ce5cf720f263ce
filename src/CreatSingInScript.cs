using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seven sign-in days on SingInBG, one child each; the days already claimed are marked.
/// </summary>
public class CreatSingInScript : MonoBehaviour
{
    void Start()
    {
        CreatSinginNum();
    }

    public void CreatSinginNum()
    {
        for (int i = 0; i < transform.childCount && i < 7; i++)
        {
            Transform day = transform.GetChild(i);
            day.Find("DayText").GetComponent<Text>().text = "第" + (i + 1) + "天";
            day.Find("SignedImage").gameObject.SetActive(i < SingManagerScript.SingInNumber);
        }
    }
}
