// Stand-in for Unity's engine: Transform, position and scale in a parent hierarchy (no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position and scale of a GameObject relative to its parent. World position = parent world
    /// position + parent lossyScale ⊙ localPosition.
    /// </summary>
    public class Transform : Component
    {
        #region Fields

        internal Vector3 m_localPosition = Vector3.zero;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();

        #endregion

        #region Properties

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Vector3 position
        {
            get
            {
                if (m_parent == null)
                {
                    return m_localPosition;
                }
                return m_parent.position + Vector3.Scale(m_parent.lossyScale, m_localPosition);
            }
            set
            {
                if (m_parent == null)
                {
                    m_localPosition = value;
                    return;
                }
                Vector3 offset = value - m_parent.position;
                Vector3 scale = m_parent.lossyScale;
                m_localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        #endregion

        #region Methods

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// With worldPositionStays the world position and scale are kept, else the local ones.
        /// Moving under an inactive parent disables the object, and the other way round.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == this || ReferenceEquals(parent, m_parent))
            {
                return;
            }
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            bool wasRunning = m_gameObject.IsRunning;

            Detach();
            if (parent != null)
            {
                m_parent = parent;
                parent.m_children.Add(this);
            }

            if (worldPositionStays)
            {
                Vector3 parentScale = m_parent != null ? m_parent.lossyScale : Vector3.one;
                m_localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
                position = worldPosition;
            }
            m_gameObject.OnRunningChanged(wasRunning);
        }

        internal void Detach()
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
                m_parent = null;
            }
        }

        #endregion
    }
}
