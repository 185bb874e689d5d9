// Stand-in for Unity's engine: what the scene and asset loader does with serialized values.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Sets serialized fields from outside, as Unity's loader fills them from a scene or asset
    /// file; the host and tests wire prefabs and assets with it.
    /// </summary>
    public static class SceneLoader
    {
        /// <summary>
        /// Sets the instance field of that name, private ones and those of base classes included.
        /// A number is converted to the field's number type, and a list to the field's array type.
        /// </summary>
        public static void SetField(object target, string fieldName, object value)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, FLAGS);
                if (field != null)
                {
                    field.SetValue(target, Convert(value, field.FieldType));
                    return;
                }
            }
            throw new ArgumentException(string.Format("{0} has no field '{1}'.", target.GetType().FullName, fieldName));
        }

        private static object Convert(object value, Type fieldType)
        {
            if (value == null || fieldType.IsInstanceOfType(value))
            {
                return value;
            }
            if (fieldType.IsArray && value is IList)
            {
                IList list = (IList)value;
                Array array = Array.CreateInstance(fieldType.GetElementType(), list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    array.SetValue(Convert(list[i], fieldType.GetElementType()), i);
                }
                return array;
            }
            if (fieldType.IsEnum)
            {
                return value is string ? Enum.Parse(fieldType, (string)value) : Enum.ToObject(fieldType, value);
            }
            return System.Convert.ChangeType(value, fieldType, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
