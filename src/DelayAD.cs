/*
 * Staggers a pair of end-of-level buttons around a possible feed ad. ShowFeedAd hides both buttons
 * and starts three timers: the bottom button returns after a zero-second wait, the ad decision
 * runs at 1.5 seconds, and the top button appears at 3.5 seconds. The ad decision always finishes
 * before the top timer, so hasShowAD is already set when showBtnTop decides whether to hide the
 * bottom button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayAD : MonoBehaviour
{
    private Coroutine showAD;

    public GameObject bottomBtn;
    public GameObject topBtn;

    public bool hasShowAD;


    public void ShowFeedAd(float posY)
    {
        bottomBtn.SetActive(false);
        topBtn.SetActive(false);
        StartCoroutine(showBtnBottom());
        StartCoroutine(showBtnTop());
        showAD = StartCoroutine(realShow());
        // The bottom button sits at y 230 when AdManager.isFeed is set, otherwise at 120.
        int y = 230;
        if (!AdManager.isFeed)
        {
            y = 120;
        }
        bottomBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(bottomBtn.GetComponent<RectTransform>().anchoredPosition.x, y);
    }
    private void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator showBtnBottom()
    {
        yield return new WaitForSeconds(0);
        bottomBtn.SetActive(true);
    }

    IEnumerator realShow()
    {
        yield return new WaitForSeconds(1.5f);
        // Past level 6 this is a coin flip; on levels 1 to 6 no ad is shown.
        if (Random.Range(0f, 1f) > 0.5 && GameControllerScript.Instance.LevelNum > 6)
        {
            UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
            hasShowAD = true;
        }
        else
        {
            hasShowAD = false;
        }
    }

    IEnumerator showBtnTop()
    {
        yield return new WaitForSeconds(3.5f);
        topBtn.SetActive(true);
        if (hasShowAD)
        {
            bottomBtn.SetActive(false);
        }
    }
}
