/*
 * Caches the Canvas component on this object when it starts.
 */
using UnityEngine;

public class CanvasFootBallOneNumber : MonoBehaviour {

    private Canvas canvas;

    void Start () {

        canvas = transform.GetComponent<Canvas>();

    }
	
   
}
