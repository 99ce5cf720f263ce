/*
 * When run, the DestroyXinshou coroutine checks every 0.1 seconds whether WXMenagerScript.WXToken
 * differs from "00000". Once it does, it removes the GraphicRaycaster and Canvas from
 * GetMoneyButton and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DestroyXinshouScripts : MonoBehaviour {

    public GameObject GetMoneyButton;

	void Start () {

		
	}
	
	IEnumerator DestroyXinshou(){

        while (true) {

            if (WXMenagerScript.WXToken != "00000") {
                StopCoroutine(DestroyXinshou());
                Destroy(GetMoneyButton.GetComponent<GraphicRaycaster>());
                Destroy(GetMoneyButton.GetComponent<Canvas>());
                Destroy(this.gameObject);
            
            }

            yield return new WaitForSeconds(0.1f);
        
        }


    }

}
