// Stand-in for Unity's engine: Component, Behaviour and MonoBehaviour, with the lifecycle state
// the loop uses (Awake, OnEnable, Start, Update, OnDisable, OnDestroy).
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A part attached to a GameObject. Its name is the GameObject's name.
    /// </summary>
    public class Component : Object
    {
        #region Fields

        internal GameObject m_gameObject;
        internal bool m_isAwake;
        internal bool m_isEnableCalled;
        internal bool m_isStarted;

        #endregion

        #region Properties

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        #endregion

        #region Methods

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return m_gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal override string GetName()
        {
            return !ReferenceEquals(m_gameObject, null) ? m_gameObject.name : string.Empty;
        }

        internal override void SetName(string name)
        {
            if (!ReferenceEquals(m_gameObject, null))
            {
                m_gameObject.name = name;
            }
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// The object became active in a running hierarchy: Awake once, then OnEnable.
        /// </summary>
        internal void Activate()
        {
            if (IsDestroyed)
            {
                return;
            }
            if (!m_isAwake)
            {
                m_isAwake = true;
                Lifecycle.Invoke(this, "Awake");
            }
            if (!m_isEnableCalled && !IsDestroyed && m_gameObject.IsRunning)
            {
                m_isEnableCalled = true;
                Lifecycle.Invoke(this, "OnEnable");
            }
        }

        /// <summary>
        /// The object left the running hierarchy: OnDisable, and its coroutines stop.
        /// </summary>
        internal void Deactivate()
        {
            if (m_isEnableCalled)
            {
                m_isEnableCalled = false;
                Lifecycle.Invoke(this, "OnDisable");
            }
            Coroutines.StopAll(this);
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }
            Deactivate();
            if (m_isAwake)
            {
                Lifecycle.Invoke(this, "OnDestroy");
            }
            if (!ReferenceEquals(m_gameObject, null))
            {
                m_gameObject.RemoveComponent(this);
            }
            MarkDestroyed();
        }

        /// <summary>
        /// The shallow copy Instantiate makes, attached to the cloned GameObject with a fresh lifecycle.
        /// </summary>
        internal Component CloneFor(GameObject gameObject)
        {
            Component clone = (Component)CloneRaw();
            clone.m_gameObject = gameObject;
            clone.m_isAwake = false;
            clone.m_isEnableCalled = false;
            clone.m_isStarted = false;
            return clone;
        }

        #endregion
    }

    /// <summary>
    /// Base of MonoBehaviour.
    /// </summary>
    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Base of game scripts: lifecycle messages found by reflection, and coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield, then on the loop's frames. Needs the
        /// object to be active, as in Unity.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (IsDestroyed || !m_gameObject.IsRunning)
            {
                Debug.LogError(string.Format("Coroutine couldn't be started because the game object '{0}' is inactive!", name));
                return null;
            }
            return Coroutines.Start(this, routine);
        }

    }
}
