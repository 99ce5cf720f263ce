/*
 * On each press of the primary mouse button, casts a ray at the pointer through the UI with the
 * assigned GraphicRaycaster and logs every graphic it hits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BBTouchTest : MonoBehaviour
{
    private List<RaycastResult> list;
    public EventSystem _mEventSystem;
    public UnityEngine.UI.GraphicRaycaster gra;

    // Start is called before the first frame update
    void Start()
    {
        list = new List<RaycastResult>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("!!!!!!!!!!!");
            list = GraphicRaycaster(Input.mousePosition);
            foreach (var item in list)
            {
                Debug.Log(item);
            }
        }
    }

    /// <summary>
    /// Builds a pointer event at the given screen position and lets gra fill a new list. Both
    /// _mEventSystem and gra must be assigned in the inspector.
    /// </summary>
    private List<RaycastResult> GraphicRaycaster(Vector2 pos)
    {
        PointerEventData pointerEventData = new PointerEventData(_mEventSystem);
        pointerEventData.position = pos;
        List<RaycastResult> results = new List<RaycastResult>();
        gra.Raycast(pointerEventData, results);
        return results;
    }
}
