/*
 * Shows the tanhao marker while GameControllerScript.Instance.OnDayLuckyNum is below 10 and hides
 * it otherwise, rechecking every 0.1 seconds in an endless coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LuckyTanhaoShow : MonoBehaviour {

    public GameObject tanhao;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("ShowLuckyTanHao");
    }
    IEnumerator ShowLuckyTanHao() {

        while (true) {
            if (GameControllerScript.Instance.OnDayLuckyNum < 10)
            {
                tanhao.SetActive(true);
            }
            else {
                tanhao.SetActive(false);
            }

            yield return new WaitForSeconds(0.1f);
        }

    
    }
 

}
