// Stand-in for Unity's engine: GameObject, the holder of a Transform and components, with
// activation and the scene list the loop runs over.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object in the scene. A GameObject registered with Resources.Register is a prefab asset:
    /// its hierarchy is not in the scene and runs no lifecycle methods, but its clones do.
    /// </summary>
    public sealed class GameObject : Object
    {
        #region Fields

        private static readonly List<GameObject> s_sceneObjects = new List<GameObject>();

        private readonly List<Component> m_components = new List<Component>();
        private Transform m_transform;
        private bool m_activeSelf = true;
        private bool m_isAsset;

        #endregion

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool createTransform)
        {
            this.name = name;
            s_sceneObjects.Add(this);
            if (createTransform)
            {
                m_transform = new Transform();
                m_transform.m_gameObject = this;
                m_components.Add(m_transform);
            }
        }

        #region Properties

        public Transform transform { get { return m_transform; } }

        public bool activeSelf { get { return m_activeSelf; } internal set { m_activeSelf = value; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = m_transform.m_parent;
                return m_activeSelf && (parent == null || parent.m_gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Active in a hierarchy that is part of the scene (not a prefab asset).
        /// </summary>
        internal bool IsRunning { get { return !IsDestroyed && activeInHierarchy && !Root.m_isAsset; } }

        internal List<Component> Components { get { return m_components; } }

        internal static List<GameObject> SceneObjects { get { return s_sceneObjects; } }

        private GameObject Root
        {
            get
            {
                Transform transform = m_transform;
                while (transform.m_parent != null)
                {
                    transform = transform.m_parent;
                }
                return transform.m_gameObject;
            }
        }

        #endregion

        #region Activation

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasRunning = IsRunning;
            m_activeSelf = value;
            OnRunningChanged(wasRunning);
        }

        /// <summary>
        /// Runs Awake/OnEnable or OnDisable over the hierarchy when its running state changed.
        /// </summary>
        internal void OnRunningChanged(bool wasRunning)
        {
            bool isRunning = IsRunning;
            if (isRunning != wasRunning)
            {
                SetRunning(isRunning);
            }
        }

        private void SetRunning(bool isRunning)
        {
            foreach (Component component in m_components.ToArray())
            {
                if (isRunning)
                {
                    if (!IsRunning)
                    {
                        return;
                    }
                    component.Activate();
                }
                else
                {
                    component.Deactivate();
                }
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                if (child.m_gameObject.m_activeSelf)
                {
                    child.m_gameObject.SetRunning(isRunning);
                }
            }
        }

        /// <summary>
        /// Makes this hierarchy a prefab asset (Resources.Register): it leaves the scene.
        /// </summary>
        internal void MarkAsAsset()
        {
            bool wasRunning = IsRunning;
            m_isAsset = true;
            OnRunningChanged(wasRunning);
        }

        #endregion

        #region Components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the [RequireComponent] types first, then the component; Awake and OnEnable run at
        /// once when the object is active.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType == typeof(Transform))
            {
                Debug.LogError(string.Format("AddComponent: can't add a component of type {0}.", componentType));
                return null;
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null)
            {
                Debug.LogWarning(string.Format("Can't add component '{0}' to {1} because such a component is already added.", componentType.Name, name));
                return null;
            }

            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type named in each [RequireComponent] is added here. Unity's
                // attribute can name up to three types, and Unity adds every one that is missing.
                Type requiredType = require.m_Type0;
                if (requiredType != null && GetComponent(requiredType) == null)
                {
                    AddComponent(requiredType);
                }
            }

            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.m_gameObject = this;
            m_components.Add(component);
            if (IsRunning)
            {
                component.Activate();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>
        /// This object first, then its children depth-first; inactive ones only when asked.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive, false);
            return found.ToArray();
        }

        private bool CollectInChildren<T>(List<T> found, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return false;
            }
            foreach (Component component in m_components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in m_transform.m_children)
            {
                if (child.m_gameObject.CollectInChildren(found, includeInactive, firstOnly))
                {
                    return true;
                }
            }
            return false;
        }

        internal void AddClonedComponent(Component component)
        {
            m_components.Add(component);
            Transform transform = component as Transform;
            if (transform != null)
            {
                m_transform = transform;
            }
        }

        internal void RemoveComponent(Component component)
        {
            m_components.Remove(component);
        }

        #endregion

        #region Destroy

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }
            bool wasRunning = IsRunning;
            m_transform.Detach();
            if (wasRunning)
            {
                SetRunning(false);
            }
            DestroyTree();
        }

        private void DestroyTree()
        {
            foreach (Component component in m_components.ToArray())
            {
                component.DestroyNow();
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.m_gameObject.DestroyTree();
            }
            m_transform.m_children.Clear();
            s_sceneObjects.Remove(this);
            MarkDestroyed();
        }

        internal static void DestroyAllGameObjects()
        {
            foreach (GameObject gameObject in s_sceneObjects.ToArray())
            {
                if (!gameObject.IsDestroyed && gameObject.m_transform.m_parent == null)
                {
                    gameObject.DestroyNow();
                }
            }
            s_sceneObjects.Clear();
        }

        #endregion
    }
}
