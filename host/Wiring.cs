using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what a scene file and the Inspector would: makes a component on its own GameObject and
/// fills each of its empty serialized references with a child object that holds the asked type
/// (its own references filled the same way). Shared screens are looked up instead of made again.
/// </summary>
public class Wiring
{
    /// <summary>
    /// Components that a reference of their type points at instead of a new child.
    /// </summary>
    public readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component>();

    /// <summary>
    /// Lists of components to fill, by "Type.field", with how many items they hold.
    /// </summary>
    public readonly Dictionary<string, int> listSizes = new Dictionary<string, int>();

    /// <summary>
    /// Components added beside the one a "Type.field" reference is made with (for a GameObject
    /// reference, the components it holds).
    /// </summary>
    public readonly Dictionary<string, Type[]> extras = new Dictionary<string, Type[]>();

    /// <summary>
    /// References, by "Type.field", that the scene leaves empty (set while the game runs).
    /// </summary>
    public readonly HashSet<string> skipped = new HashSet<string>();

    /// <summary>
    /// Inactive holder of the prefabs, so they are never awake themselves.
    /// </summary>
    public readonly Transform prefabs;

    public Wiring()
    {
        var holder = new GameObject("Prefabs");
        holder.SetActive(false);
        prefabs = holder.transform;
    }

    public static GameObject Child(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public T Make<T>(string name, Transform parent) where T : Component
    {
        return (T)Make(typeof(T), name, parent, new List<Component>());
    }

    public Component Make(Type type, string name, Transform parent, List<Component> path)
    {
        var component = Child(name, parent).AddComponent(type);
        if (type.Assembly == typeof(Wiring).Assembly || type.Assembly == typeof(ViewController).Assembly)
        {
            path.Add(component);
            Fill(component, path);
            path.Remove(component);
        }
        return component;
    }

    public void Fill(Component component, List<Component> path)
    {
        foreach (var field in SerializedFields(component.GetType()))
        {
            var type = field.FieldType;
            var value = field.GetValue(component);
            string key = field.DeclaringType.Name + "." + field.Name;
            bool isPrefab = field.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            Transform parent = isPrefab ? prefabs : component.transform;
            if (skipped.Contains(key))
            {
                continue;
            }

            if (value is IList list && list.Count == 0 && listSizes.TryGetValue(key, out int size))
            {
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = Enumerable.Range(0, size).Select(i => Reference(itemType, field.Name + i, parent, path, key)).ToList();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(itemType, size);
                    for (int i = 0; i < size; i++) array.SetValue(items[i], i);
                    field.SetValue(component, array);
                }
                else
                {
                    items.ForEach(i => list.Add(i));
                }
            }
            else if (value == null || (value is UnityEngine.Object o && !o))
            {
                object reference = Reference(type, field.Name, parent, path, key);
                if (reference != null)
                {
                    field.SetValue(component, reference);
                }
            }
        }
    }

    object Reference(Type type, string name, Transform parent, List<Component> path, string key)
    {
        if (type == typeof(GameObject))
        {
            var go = Child(name, parent);
            AddExtras(go, key, path);
            return go;
        }
        if (type == typeof(Transform))
        {
            return Child(name, parent).transform;
        }
        if (type == typeof(RectTransform))
        {
            return Child(name, parent).AddComponent<RectTransform>();
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            if (shared.TryGetValue(type, out Component known))
            {
                return known;
            }
            var onPath = path.LastOrDefault(c => c.GetType() == type);
            if (onPath != null)
            {
                return onPath;
            }
            if (type.IsAbstract)
            {
                type = type.Assembly.GetTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract);
                if (type == null)
                {
                    return null;
                }
            }
            if (path.Count > 8)
            {
                return null;
            }
            var made = Make(type, name, parent, path);
            AddExtras(made.gameObject, key, path);
            return made;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
        return null;
    }

    void AddExtras(GameObject go, string key, List<Component> path)
    {
        if (extras.TryGetValue(key, out Type[] types))
        {
            foreach (var type in types)
            {
                var extra = go.AddComponent(type);
                if (type.Assembly == typeof(ViewController).Assembly)
                {
                    Fill(extra, path);
                }
            }
        }
    }

    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
        {
            foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsDefined(typeof(HideInInspector), false))
                {
                    yield return field;
                }
            }
        }
    }
}
