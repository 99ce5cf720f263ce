// Engine stand-in: not Unity. A transform is a node of the scene graph; its position is its parent's
// position plus its local position (rotation and scale do not compose).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => (_parent == null ? Vector3.zero : _parent.position) + localPosition;
            set => localPosition = value - (_parent == null ? Vector3.zero : _parent.position);
        }
        public Quaternion rotation { get => Quaternion.Euler(localEuler); set => localEuler = value.euler; }
        public Vector3 eulerAngles { get => localEuler; set => localEuler = value; }
        public Vector3 localEulerAngles { get => localEuler; set => localEuler = value; }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 axis, float angle) { localEuler += axis.normalized * angle; }

        internal enum RotationOrder { OrderZXY = 4 }
        internal RotationOrder rotationOrder => RotationOrder.OrderZXY;
        /// <summary>The inspector's angles, each in -180..180.</summary>
        internal Vector3 GetLocalEulerAngles(RotationOrder order) => new Vector3(Wrap(localEuler.x), Wrap(localEuler.y), Wrap(localEuler.z));
        static float Wrap(float a) { a = ((a % 360) + 360) % 360; return a > 180 ? a - 360 : a; }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            StandIn.ActiveChanged(gameObject, was);
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
        }

        /// <summary>A path of child names; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
