// Stand-in for Unity's engine: ScriptableObject, a data asset.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A data asset. CreateInstance runs its Awake and OnEnable, as Unity does.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T instance = (T)Activator.CreateInstance(typeof(T), true);
            Lifecycle.Invoke(instance, "Awake");
            Lifecycle.Invoke(instance, "OnEnable");
            return instance;
        }
    }
}
