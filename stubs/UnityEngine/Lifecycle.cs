// Stand-in for Unity's engine: finds and calls the message methods (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy) of components and ScriptableObjects by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Calls a parameterless instance method by name, private ones and those of base classes
    /// included. An exception is logged, as Unity does, and does not stop the caller.
    /// </summary>
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        public static object Invoke(object target, string methodName)
        {
            MethodInfo method = Find(target.GetType(), methodName);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, null);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException ?? exception);
                return null;
            }
        }

        private static MethodInfo Find(Type targetType, string methodName)
        {
            MethodInfo method;
            if (s_methods.TryGetValue((targetType, methodName), out method))
            {
                return method;
            }

            const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = targetType; type != null && type != typeof(Object); type = type.BaseType)
            {
                method = type.GetMethod(methodName, FLAGS, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    break;
                }
            }
            s_methods[(targetType, methodName)] = method;
            return method;
        }
    }
}
