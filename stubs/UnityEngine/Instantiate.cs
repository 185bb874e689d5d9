// Stand-in for Unity's engine: the copying behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Clones a GameObject hierarchy (or a single asset). Components are shallow copies; fields
    /// that point at objects inside the hierarchy are pointed at their clones, also inside arrays
    /// and List&lt;T&gt; (which are copied), and [Serializable] plain-class values are copied so
    /// that clones don't share them.
    /// </summary>
    internal sealed class HierarchyCloner
    {
        private static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly Dictionary<object, object> m_map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

        public Object Clone(Object original)
        {
            GameObject gameObject = original as GameObject;
            Component component = original as Component;
            if (gameObject == null && component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject == null)
            {
                Object asset = original.CloneRaw();
                asset.name = original.name + "(Clone)";
                m_map[original] = asset;
                RemapFields(asset, typeof(Object));
                return asset;
            }

            Transform originalTransform = gameObject.transform;
            GameObject root = CloneGameObject(gameObject, null);
            root.name = gameObject.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(m_map))
            {
                Component clonedComponent = pair.Value as Component;
                if (clonedComponent != null && !(clonedComponent is Transform))
                {
                    RemapFields(clonedComponent, typeof(MonoBehaviour));
                }
            }

            root.transform.m_localPosition = originalTransform.position;
            root.OnRunningChanged(false);
            return (Object)m_map[original];
        }

        private GameObject CloneGameObject(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name, false);
            clone.activeSelf = original.activeSelf;
            m_map[original] = clone;
            foreach (Component component in original.Components)
            {
                Component clonedComponent = component.CloneFor(clone);
                clone.AddClonedComponent(clonedComponent);
                m_map[component] = clonedComponent;
            }

            Transform transform = clone.transform;
            transform.m_children = new List<Transform>();
            transform.m_parent = parent;
            if (parent != null)
            {
                parent.m_children.Add(transform);
            }
            foreach (Transform child in original.transform.m_children)
            {
                CloneGameObject(child.m_gameObject, transform);
            }
            return clone;
        }

        /// <summary>
        /// Remaps the fields declared below the given engine base type.
        /// </summary>
        private void RemapFields(object target, Type stopType)
        {
            const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null && type != stopType && type != typeof(Behaviour) && type != typeof(Component) && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                // Every instance field is remapped here, private fields without [SerializeField]
                // and [NonSerialized] fields included, and any array, list or [Serializable] value
                // they hold is copied. Unity's Instantiate carries over only serialized fields.
                foreach (FieldInfo field in type.GetFields(FLAGS))
                {
                    object value = field.GetValue(target);
                    object remapped = Remap(value);
                    if (!ReferenceEquals(value, remapped) || (value != null && field.FieldType.IsValueType && IsUserSerializable(value.GetType())))
                    {
                        field.SetValue(target, remapped);
                    }
                }
            }
        }

        private object Remap(object value)
        {
            if (value == null)
            {
                return null;
            }
            object mapped;
            if (value is Object)
            {
                return m_map.TryGetValue(value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string)
            {
                return value;
            }
            if (m_map.TryGetValue(value, out mapped))
            {
                return mapped;
            }

            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                m_map[value] = arrayCopy;
                if (array.Rank == 1 && !type.GetElementType().IsPrimitive)
                {
                    for (int i = 0; i < arrayCopy.Length; i++)
                    {
                        arrayCopy.SetValue(Remap(arrayCopy.GetValue(i)), i);
                    }
                }
                return arrayCopy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value;
                IList listCopy = (IList)Activator.CreateInstance(type, list.Count);
                m_map[value] = listCopy;
                foreach (object item in list)
                {
                    listCopy.Add(Remap(item));
                }
                return listCopy;
            }
            if (IsUserSerializable(type))
            {
                // A boxed struct is already a copy; a class instance is copied here.
                object copy = type.IsValueType ? value : s_memberwiseClone.Invoke(value, null);
                // Recording the copy keeps shared references shared: two fields that held one
                // plain object both get the same copy. Unity's serializer, outside
                // [SerializeReference], gives each field its own copy.
                m_map[value] = copy;
                RemapFields(copy, typeof(object));
                return copy;
            }
            return value;
        }

        /// <summary>
        /// A [Serializable] class or struct of the game or the stand-ins (not a .NET library type).
        /// </summary>
        internal static bool IsUserSerializable(Type type)
        {
            return type.IsDefined(typeof(SerializableAttribute), false)
                && type.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(type)
                && !typeof(Object).IsAssignableFrom(type);
        }
    }
}
