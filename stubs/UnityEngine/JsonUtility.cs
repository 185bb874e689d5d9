// Stand-in for Unity's engine: JsonUtility, with Unity's serialization rules, handed on to
// Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// JSON as Unity writes and reads it: the public fields and [SerializeField] private fields of
    /// [Serializable] types (plus the given top-level object's), nothing else, no properties;
    /// fields of engine-object type are left out.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializer s_serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            DateParseHandling = DateParseHandling.None,
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
        });

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        /// <summary>
        /// Pretty printing indents by four spaces, as Unity does.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            using (StringWriter writer = new StringWriter())
            {
                JsonTextWriter jsonWriter = new JsonTextWriter(writer);
                jsonWriter.Formatting = prettyPrint ? Formatting.Indented : Formatting.None;
                jsonWriter.Indentation = 4;
                s_serializer.Serialize(jsonWriter, obj);
                return writer.ToString();
            }
        }

        public static T FromJson<T>(string json)
        {
            // An empty string gives the default value here. Unity's FromJson throws an
            // ArgumentException saying the document is empty.
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
                {
                    // A T that derives from MonoBehaviour or ScriptableObject is created here like
                    // any other class. Unity's FromJson throws an ArgumentException for such
                    // types.
                    return s_serializer.Deserialize<T>(reader);
                }
            }
            catch (JsonException exception)
            {
                throw new ArgumentException("JSON parse error: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Picks the fields Unity serializes and reads and writes them directly.
        /// </summary>
        private sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<Type> chain = new List<Type>();
                for (Type type = objectType; type != null && type != typeof(object) && type != typeof(Object); type = type.BaseType)
                {
                    chain.Insert(0, type);
                }
                List<MemberInfo> members = new List<MemberInfo>();
                const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (Type type in chain)
                {
                    foreach (FieldInfo field in type.GetFields(FLAGS))
                    {
                        if (IsSerializedField(field))
                        {
                            members.Add(field);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                property.Ignored = false;
                property.ValueProvider = new FieldValueProvider((FieldInfo)member);
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                {
                    // Without a parameterless constructor the object is made without running one.
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                }
                return contract;
            }

            private static bool IsSerializedField(FieldInfo field)
            {
                if (field.IsStatic || field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    return false;
                }
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
                {
                    return false;
                }
                return IsSerializableType(field.FieldType, true);
            }

            /// <summary>
            /// Primitives, strings, enums, [Serializable] classes and structs, and one-level arrays
            /// and List&lt;T&gt; of those.
            /// </summary>
            private static bool IsSerializableType(Type type, bool allowCollection)
            {
                if ((type.IsPrimitive && type != typeof(IntPtr) && type != typeof(UIntPtr)) || type.IsEnum || type == typeof(string))
                {
                    return true;
                }
                if (allowCollection && type.IsArray && type.GetArrayRank() == 1)
                {
                    return IsSerializableType(type.GetElementType(), false);
                }
                if (allowCollection && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return IsSerializableType(type.GetGenericArguments()[0], false);
                }
                return !type.IsAbstract && !type.IsInterface && HierarchyCloner.IsUserSerializable(type);
            }
        }

        /// <summary>
        /// Reads and writes a field; a null string, array or list is written empty, as Unity does.
        /// </summary>
        private sealed class FieldValueProvider : IValueProvider
        {
            private readonly FieldInfo m_field;

            public FieldValueProvider(FieldInfo field)
            {
                m_field = field;
            }

            public object GetValue(object target)
            {
                object value = m_field.GetValue(target);
                if (value != null)
                {
                    return value;
                }
                Type type = m_field.FieldType;
                if (type == typeof(string))
                {
                    return string.Empty;
                }
                if (type.IsArray)
                {
                    return Array.CreateInstance(type.GetElementType(), 0);
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return Activator.CreateInstance(type);
                }
                // A null [Serializable] class field is written as JSON null here. Unity writes an
                // instance with default field values instead.
                return null;
            }

            public void SetValue(object target, object value)
            {
                m_field.SetValue(target, value);
            }
        }
    }
}
