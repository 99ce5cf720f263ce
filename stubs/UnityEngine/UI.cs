// Engine stand-in: not Unity. The UI components the game's scripts use: graphics that a raycast hits by
// their rectangle, buttons and toggles with their events, a grid layout that places its children.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToList()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public override string ToString() => "Name: " + gameObject?.name;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position;
            Vector2 half = rectTransform.sizeDelta / 2;
            return p.x >= c.x - half.x && p.x <= c.x + half.x && p.y >= c.y - half.y && p.y <= c.y + half.y;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>Only an active, enabled and interactable button reacts.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool m_IsOn;
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (value && group != null)
                    foreach (var other in group.transform.GetComponentsInTree<Toggle>()) if (other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable && !(isOn && group != null)) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour { }

    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>Every active, enabled graphic under this object that holds the point, topmost (drawn last) first.</summary>
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (!isActiveAndEnabled) return;
            foreach (var g in transform.GetComponentsInTree<Graphic>().Reverse())
                if (g.isActiveAndEnabled && g.Contains(eventData.position))
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
        }
    }

    public class LayoutGroup : UIBehaviour { }

    /// <summary>Places its active children row by row while enabled, once a frame.</summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public int constraintCount = 1;
        internal void Place()
        {
            int i = 0, n = constraintCount > 0 ? constraintCount : 1;
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
            {
                child.localPosition = new Vector3(i % n * cellSize.x, -(i / n) * cellSize.y, 0);
                ((RectTransform)child).sizeDelta = cellSize;
                i++;
            }
        }
    }

    static class Tree
    {
        /// <summary>Depth-first, in drawing order.</summary>
        internal static IEnumerable<T> GetComponentsInTree<T>(this Transform t)
        {
            foreach (var c in t.gameObject.GetComponents<T>()) yield return c;
            foreach (var child in t.children.ToList())
                foreach (var c in child.GetComponentsInTree<T>()) yield return c;
        }
    }
}
