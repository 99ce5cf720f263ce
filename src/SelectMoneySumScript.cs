/*
 * When on, each amount toggle sends its Text child's label, parsed with float.Parse, to
 * GetMoneyMessagerScript.GetMoney_Action. It also recolours itself: the Image child is shown with
 * white text when on, and hidden with red text when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMoneySumScript : MonoBehaviour {
    Toggle select_TOGGLE;
    
    public static System.Action refreshOnToggleGetMoney_Action;
    private void Start() {
        // The action is static, so every toggle's Start overwrites it, and it refreshes only the
        // last toggle to start.
        refreshOnToggleGetMoney_Action = () =>
        {
            OnToggleGetMoney(select_TOGGLE.isOn);
        };
        select_TOGGLE = transform.GetComponent<Toggle>();
        select_TOGGLE.onValueChanged.AddListener((ison) =>
        {
            OnToggleGetMoney(select_TOGGLE.isOn);
        });
        OnToggleGetMoney(select_TOGGLE.isOn);
    }
    public void OnToggleGetMoney(bool ison) {

        if (select_TOGGLE.isOn) {
            GetMoneyMessagerScript.GetMoney_Action(float.Parse(transform.Find("Text").GetComponent<Text>().text));
            transform.Find("Image").gameObject.SetActive(true);
            transform.Find("Text").GetComponent<Text>().color = Color.white;
        }
        else
        {
            transform.Find("Image").gameObject.SetActive(false);
            transform.Find("Text").GetComponent<Text>().color = Color.red;

        }
    }
}
