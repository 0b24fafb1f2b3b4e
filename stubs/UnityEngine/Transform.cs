// Stand-in for the Unity engine, not the engine: the Transform hierarchy, with world position,
// rotation and scale derived from the parents as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 m_localPosition;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        /// <summary>Setting it keeps the world position, rotation and scale.</summary>
        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }

        internal void SetParent(Transform value, bool keepWorld)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = value;
            if (value != null) value.children.Add(this);
            if (keepWorld)
            {
                position = worldPosition;
                rotation = worldRotation;
                localScale = value == null ? worldScale : Vector3.Divide(worldScale, value.lossyScale);
            }
            if (!wasActive) GameObject.Activate(gameObject);
        }

        Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

        public Vector3 position
        {
            // The parent's scale is treated as the plain product of its ancestors' local scales
            // and applied before the parent's world rotation. Unity applies each ancestor's scale
            // in that ancestor's own frame, so the results differ under rotated parents with
            // non-uniform scale.
            get { return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, m_localPosition); }
            set { m_localPosition = m_parent == null ? value : Vector3.Divide(Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position), m_parent.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Turns about the transform's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_localRotation = m_localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
        }

        /// <summary>The child of that name (or path), active or not.</summary>
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part) { next = child; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }
    }
}
