// Stand-in engine internals: finds and calls the message methods of scripts (Awake, Update, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds a script's message methods by name and calls them; an exception is logged, not thrown.</summary>
    internal static class ScriptMessages
    {
        internal sealed class Set
        {
            public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
                OnDestroy, OnApplicationQuit;
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, Set> sets = new Dictionary<Type, Set>();
        static readonly Dictionary<(Type, string), List<MethodInfo>> named = new Dictionary<(Type, string), List<MethodInfo>>();

        internal static Set For(Type type)
        {
            if (!sets.TryGetValue(type, out Set set))
            {
                set = new Set
                {
                    Awake = Find(type, "Awake"),
                    OnEnable = Find(type, "OnEnable"),
                    Start = Find(type, "Start"),
                    FixedUpdate = Find(type, "FixedUpdate"),
                    Update = Find(type, "Update"),
                    LateUpdate = Find(type, "LateUpdate"),
                    OnDisable = Find(type, "OnDisable"),
                    OnDestroy = Find(type, "OnDestroy"),
                    OnApplicationQuit = Find(type, "OnApplicationQuit"),
                };
                sets[type] = set;
            }
            return set;
        }

        static MethodInfo Find(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>Calls the method; a returned IEnumerator runs as a coroutine.</summary>
        internal static void Call(Object target, MethodInfo method, params object[] args)
        {
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
                // Any message that returns an IEnumerator is started as a coroutine in this stub,
                // whereas Unity runs only some messages, such as Start, as coroutines and never
                // runs Update or Awake that way.
                if (result is IEnumerator routine && target is MonoBehaviour behaviour)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Calls the named method taking value (or nothing) on the behaviour, if it has one.</summary>
        internal static void Send(MonoBehaviour behaviour, string name, object value)
        {
            List<MethodInfo> candidates = Named(behaviour.GetType(), name);
            MethodInfo withValue = candidates.Find(m => m.GetParameters().Length == 1 &&
                (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
            MethodInfo withoutValue = candidates.Find(m => m.GetParameters().Length == 0);
            if (value != null && withValue != null)
            {
                Call(behaviour, withValue, new object[] { value });
            }
            else if (withoutValue != null)
            {
                Call(behaviour, withoutValue);
            }
            else if (withValue != null)
            {
                Call(behaviour, withValue, new object[] { null });
            }
        }

        static List<MethodInfo> Named(Type type, string name)
        {
            if (!named.TryGetValue((type, name), out List<MethodInfo> found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(Flags))
                    {
                        if (method.Name == name && method.GetParameters().Length <= 1)
                        {
                            found.Add(method);
                        }
                    }
                }
                named[(type, name)] = found;
            }
            return found;
        }
    }
}
