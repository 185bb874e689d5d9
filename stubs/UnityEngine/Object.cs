// Stand-in for Unity's engine: UnityEngine.Object, the base of everything the engine owns, with
// Unity's null semantics (a destroyed object compares equal to null), Instantiate and Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of engine objects. Destroy takes effect at the end of the frame; from then on the
    /// object compares equal to null and converts to false.
    /// </summary>
    public class Object
    {
        #region Fields

        private static readonly HashSet<Object> s_live = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        private static readonly List<Object> s_pendingDestroy = new List<Object>();

        private string m_name = string.Empty;
        private bool m_isDestroyed;

        #endregion

        public Object()
        {
            s_live.Add(this);
        }

        #region Properties

        public string name { get { return GetName(); } set { SetName(value); } }

        internal bool IsDestroyed { get { return m_isDestroyed; } }

        internal static int PendingDestroyCount { get { return s_pendingDestroy.Count; } }

        #endregion

        #region Null semantics

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.m_isDestroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool isXNull = IsNull(x);
            bool isYNull = IsNull(y);
            if (isXNull || isYNull)
            {
                return isXNull && isYNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public override bool Equals(object other)
        {
            if (ReferenceEquals(other, null))
            {
                return m_isDestroyed;
            }
            Object otherObject = other as Object;
            return !ReferenceEquals(otherObject, null) && this == otherObject;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, GetType().FullName);
        }

        #endregion

        #region Instantiate

        public static T Instantiate<T>(T original) where T : Object
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)new HierarchyCloner().Clone(original);
        }

        /// <summary>
        /// A shallow copy that counts as a new live object; the cloner fixes up the fields.
        /// </summary>
        internal Object CloneRaw()
        {
            Object clone = (Object)MemberwiseClone();
            clone.m_isDestroyed = false;
            s_live.Add(clone);
            return clone;
        }

        #endregion

        #region Destroy

        /// <summary>
        /// Destroys the object at the end of the current frame (EngineLoop.Step).
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || s_pendingDestroy.Contains(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            s_pendingDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            s_pendingDestroy.Remove(obj);
            obj.DestroyNow();
        }

        /// <summary>
        /// There is a single scene that is never unloaded, so every object already survives.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Runs the destroys requested during the frame.
        /// </summary>
        internal static void ProcessPendingDestroys()
        {
            while (s_pendingDestroy.Count > 0)
            {
                Object target = s_pendingDestroy[0];
                s_pendingDestroy.RemoveAt(0);
                if (!target.m_isDestroyed)
                {
                    target.DestroyNow();
                }
            }
        }

        /// <summary>
        /// Destroys every object at once, as when the game stops.
        /// </summary>
        internal static void DestroyAll()
        {
            s_pendingDestroy.Clear();
            GameObject.DestroyAllGameObjects();
            foreach (Object live in new List<Object>(s_live))
            {
                live.m_isDestroyed = true;
            }
            s_live.Clear();
            s_pendingDestroy.Clear();
        }

        /// <summary>
        /// Overridden by GameObject and Component to run OnDisable/OnDestroy and unlink.
        /// </summary>
        internal virtual void DestroyNow()
        {
            MarkDestroyed();
        }

        internal void MarkDestroyed()
        {
            m_isDestroyed = true;
            s_live.Remove(this);
        }

        #endregion

        #region Name

        internal virtual string GetName()
        {
            return m_name;
        }

        internal virtual void SetName(string name)
        {
            m_name = name;
        }

        #endregion
    }
}
