/*
 * Clicking this button deactivates its parent object rather than destroying it, so the parent can
 * be shown again.
 */
using UnityEngine;

public class BackShowShuoMingGetMoney : MonoBehaviour {

	private void Start () {

        transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ClsoeShowText);
	}
	
    public void ClsoeShowText()
    {
        transform.parent.gameObject.SetActive(false);
    }


}
