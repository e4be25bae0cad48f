// Stand-in engine internals: which fields Unity's serializer keeps, and the defaults it leaves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Unity's serialization rules: public or [SerializeField] instance fields of a serializable type.</summary>
    internal static class SerializedFields
    {
        /// <summary>
        /// Nested values are filled down to depth 7 here, eight levels counting the target; Unity's
        /// serializer allows nesting down to 10 levels.
        /// </summary>
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>Unity stops filling nested classes at this depth.</summary>
        const int MaxDepth = 7;

        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The serialized fields of the type and its bases, base class first.</summary>
        internal static FieldInfo[] Of(Type type)
        {
            if (!cache.TryGetValue(type, out FieldInfo[] fields))
            {
                List<FieldInfo> found = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    List<FieldInfo> own = new List<FieldInfo>();
                    foreach (FieldInfo field in t.GetFields(Flags))
                    {
                        if (IsSerialized(field) && !found.Exists(f => f.Name == field.Name))
                        {
                            own.Add(field);
                        }
                    }
                    found.InsertRange(0, own);
                }
                fields = found.ToArray();
                cache[type] = fields;
            }
            return fields;
        }

        static bool IsSerialized(FieldInfo field)
        {
            return !field.IsInitOnly && !field.IsLiteral && !field.IsDefined(typeof(NonSerializedAttribute), false)
                && (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                && IsSerializable(field.FieldType, false);
        }

        internal static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>True for a type Unity's serializer writes (element: inside an array or List).</summary>
        static bool IsSerializable(Type type, bool element)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return !element && type.GetArrayRank() == 1 && IsSerializable(type.GetElementType(), true);
            }
            if (IsList(type))
            {
                return !element && IsSerializable(type.GetGenericArguments()[0], true);
            }
            if (type.Assembly == typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(type)
                || type.IsInterface || type.IsAbstract || type.IsPointer || type.ContainsGenericParameters)
            {
                return false;
            }
            bool marked = type.IsDefined(typeof(SerializableAttribute), false);
            return marked || (type.IsValueType && type.Namespace == "UnityEngine");
        }

        /// <summary>A [Serializable] class that the serializer never leaves null.</summary>
        internal static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type != typeof(string) && !type.IsArray && !IsList(type)
                && !typeof(Object).IsAssignableFrom(type) && IsSerializable(type, true)
                && type.GetConstructor(Flags & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>
        /// Gives each null serialized string, array, List and [Serializable] class field an empty
        /// one (nested classes too), as Unity's serializer leaves them.
        /// </summary>
        internal static void ApplyDefaults(object target, int depth = 0)
        {
            if (depth > MaxDepth)
            {
                return;
            }
            foreach (FieldInfo field in Of(target.GetType()))
            {
                Type type = field.FieldType;
                object value = field.GetValue(target);
                if (value == null)
                {
                    if (type == typeof(string))
                    {
                        value = "";
                    }
                    else if (type.IsArray)
                    {
                        value = Array.CreateInstance(type.GetElementType(), 0);
                    }
                    else if (IsList(type) || IsSerializableClass(type))
                    {
                        value = Activator.CreateInstance(type, true);
                    }
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
                if (value != null && IsSerializableClass(type))
                {
                    ApplyDefaults(value, depth + 1);
                }
                else if (value is IList items && !(value is string))
                {
                    foreach (object item in items)
                    {
                        if (item != null && IsSerializableClass(item.GetType()))
                        {
                            ApplyDefaults(item, depth + 1);
                        }
                    }
                }
            }
        }
    }
}
