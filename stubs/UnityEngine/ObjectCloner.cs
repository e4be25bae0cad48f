// Stand-in engine internals: what Object.Instantiate does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Clones a GameObject tree: a script gets copies of its serialized fields, an engine
    /// component all its fields; references into the tree point at the clones.
    /// </summary>
    internal static class ObjectCloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly Dictionary<Type, FieldInfo[]> copiedFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Clones the GameObject (or a component's) under the parent, keeping the local
        /// position; without a parent the clone sits where the original is.</summary>
        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

            List<GameObject> sources = Engine.Subtree(root);
            List<Component> pairs = new List<Component>();
            foreach (GameObject source in sources)
            {
                GameObject copy = new GameObject(source.name, false) { layer = source.layer };
                copy.m_ActiveSelf = source.activeSelf;
                map[source] = copy;
                foreach (Component component in source.components)
                {
                    if (component.isDestroyed)
                    {
                        continue;
                    }
                    Component clone = component is Transform ? (Component)component.ShallowCopy() : (Component)NewInstance(component);
                    clone.m_GameObject = copy;
                    copy.components.Add(clone);
                    if (clone is Transform transform)
                    {
                        copy.m_Transform = transform;
                    }
                    map[component] = clone;
                    pairs.Add(component);
                }
            }

            foreach (Component component in pairs)
            {
                Component clone = (Component)map[component];
                if (clone is Transform transform)
                {
                    Transform source = (Transform)component;
                    transform.children = source.children.ConvertAll(child => (Transform)map[child]);
                    transform.m_Parent = component.gameObject == root ? null : (Transform)map[source.m_Parent];
                }
                else
                {
                    CopyFields(component, clone, map);
                    if (clone is Behaviour behaviourClone)
                    {
                        behaviourClone.m_Enabled = ((Behaviour)component).m_Enabled;
                    }
                    if (clone is MonoBehaviour behaviour)
                    {
                        behaviour.awoken = behaviour.onEnabled = behaviour.started = false;
                        behaviour.coroutines = new List<Coroutine>();
                        Engine.Register(behaviour);
                    }
                }
            }

            GameObject rootCopy = (GameObject)map[root];
            rootCopy.name = root.name + "(Clone)";
            Transform rootTransform = rootCopy.transform;
            Transform rootSource = root.transform;
            if (parent == null)
            {
                rootTransform.m_LocalPosition = rootSource.position;
                rootTransform.m_LocalRotation = rootSource.rotation;
                rootTransform.m_LocalScale = rootSource.lossyScale;
            }
            else
            {
                rootTransform.Attach(parent);
            }
            if (rootCopy.activeInHierarchy)
            {
                Engine.Activate(rootCopy);
            }
            return (Object)map[original];
        }

        /// <summary>An empty instance for a game type (its field initializers run), else a
        /// member-wise copy; its fields are filled by CopyFields.</summary>
        static object NewInstance(object source)
        {
            Type type = source.GetType();
            if (type.Assembly != typeof(Object).Assembly && type.GetConstructor(Flags & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return source is Object o ? o.ShallowCopy() : memberwiseClone.Invoke(source, null);
        }

        static object CloneInstance(object source, Dictionary<object, object> map)
        {
            object clone = NewInstance(source);
            map[source] = clone;
            CopyFields(source, clone, map);
            return clone;
        }

        static void CopyFields(object source, object clone, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in FieldsToCopy(source.GetType()))
            {
                field.SetValue(clone, CopyValue(field.GetValue(source), map));
            }
        }

        /// <summary>Serialized fields of game types, every field of stand-in types, stopping at
        /// the engine's own base classes.</summary>
        static FieldInfo[] FieldsToCopy(Type type)
        {
            if (!copiedFields.TryGetValue(type, out FieldInfo[] fields))
            {
                List<FieldInfo> found = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                    && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    if (t.Assembly == typeof(Object).Assembly)
                    {
                        found.AddRange(t.GetFields(Flags));
                    }
                    else
                    {
                        found.AddRange(Array.FindAll(SerializedFields.Of(t), f => f.DeclaringType == t));
                    }
                }
                fields = found.ToArray();
                copiedFields[type] = fields;
            }
            return fields;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A null field stays null in the clone here, whereas Unity's serializer gives a null
            // field of a custom serializable class a new default instance when it deserializes.
            if (value == null || value is string || value is Delegate)
            {
                return value is Delegate ? null : value;
            }
            // The map keeps object identity, so a plain serializable object reached by two fields
            // gets one shared copy, and a cycle ends here. Unity serializes such classes by value,
            // so its clone would get separate copies.
            if (map.TryGetValue(value, out object known))
            {
                return known;
            }
            Type type = value.GetType();
            if (value is Object || type.IsValueType)
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (SerializedFields.IsList(type))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (object item in (IList)value)
                {
                    if (!(item is Delegate))
                    {
                        copy.Add(CopyValue(item, map));
                    }
                }
                return copy;
            }
            if (SerializedFields.IsSerializableClass(type) || type.Assembly == typeof(Object).Assembly)
            {
                return CloneInstance(value, map);
            }
            return value;
        }
    }
}
