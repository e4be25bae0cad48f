// Stand-in engine's own loop driver (not Unity API): what Unity's player loop does, stepped by
// the host and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds every GameObject and script and runs the frames. A Step is one frame: scene loads,
    /// Start of new scripts, FixedUpdate, Update, coroutines, LateUpdate.
    /// </summary>
    public static class Engine
    {
        /// <summary>Game time (Time.time) kept in double so waits end on the frame they should.</summary>
        internal static double time;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        /// <summary>While a scene builder runs, scripts are woken only when it returns.</summary>
        static int deferDepth;
        static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();

        #region Loop
        /// <summary>Destroys every object and asset, clears the scenes (builders stay), sets time
        /// to 0, clears a purchase paid ahead, and points Application.persistentDataPath and
        /// PlayerPrefs at the folder.</summary>
        public static void Reset(string persistentDataPath)
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            deferred.Clear();
            deferDepth = 0;
            Resources.UnloadAll();
            SceneManager.Clear();
            time = 0;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            Application.lastOpenedURL = null;
            Purchasing.StandInBilling.isNextPurchasePaid = false;
            PlayerPrefs.Load();
        }

        /// <summary>One frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            time += deltaTime;

            SceneManager.ActivatePendingLoads();
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (!behaviour.started && behaviour.onEnabled && !behaviour.isDestroyed)
                {
                    behaviour.started = true;
                    ScriptMessages.Call(behaviour, ScriptMessages.For(behaviour.GetType()).Start);
                }
            }
            RunPhase(m => m.FixedUpdate);
            RunPhase(m => m.Update);
            RunCoroutines();
            RunPhase(m => m.LateUpdate);

            behaviours.RemoveAll(b => b.isDestroyed);
            coroutines.RemoveAll(c => c.done);
            gameObjects.RemoveAll(go => go.isDestroyed);
        }

        /// <summary>Steps for the given seconds.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < StepsFor(seconds, deltaTime); i++)
            {
                Step(deltaTime);
            }
        }

        /// <summary>Steps until the condition holds (checked before each frame) or maxSeconds
        /// have passed; returns whether it holds.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds, float deltaTime = 1f / 30f)
        {
            int steps = StepsFor(maxSeconds, deltaTime);
            for (int i = 0; !condition(); i++)
            {
                if (i >= steps)
                {
                    return false;
                }
                Step(deltaTime);
            }
            return true;
        }

        static int StepsFor(float seconds, float deltaTime)
        {
            return (int)Math.Ceiling(seconds / deltaTime - 0.001);
        }

        /// <summary>OnApplicationQuit on the scripts of active objects, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in behaviours.FindAll(b => !b.isDestroyed && b.awoken && b.gameObject.activeInHierarchy))
            {
                ScriptMessages.Call(behaviour, ScriptMessages.For(behaviour.GetType()).OnApplicationQuit);
            }
            PlayerPrefs.Save();
        }

        static void RunPhase(Func<ScriptMessages.Set, System.Reflection.MethodInfo> message)
        {
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (behaviour.started && behaviour.onEnabled && !behaviour.isDestroyed)
                {
                    ScriptMessages.Call(behaviour, message(ScriptMessages.For(behaviour.GetType())));
                }
            }
        }

        static void RunCoroutines()
        {
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine coroutine = coroutines[i];
                if (coroutine.done)
                {
                    continue;
                }
                if (coroutine.owner.isDestroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.Stop();
                }
                else if (coroutine.IsReady())
                {
                    coroutine.Advance();
                }
            }
        }
        #endregion

        #region Objects
        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static List<GameObject> LiveGameObjects()
        {
            return gameObjects.FindAll(go => !go.isDestroyed);
        }

        /// <summary>The object and all its descendants, parents first.</summary>
        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> found = new List<GameObject> { root };
            for (int i = 0; i < found.Count; i++)
            {
                foreach (Transform child in found[i].transform.children)
                {
                    found.Add(child.gameObject);
                }
            }
            return found;
        }

        /// <summary>The object has become active in the hierarchy: Awake and OnEnable for its
        /// scripts and those of its active children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Wake(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        /// <summary>The object has become inactive: OnDisable for its enabled scripts and those of
        /// its children; their coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject member in Subtree(go))
            {
                foreach (Component component in member.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        Disable(behaviour);
                        behaviour.StopAllCoroutines();
                    }
                }
            }
        }

        /// <summary>Awake (once) and then OnEnable if enabled, for a script on an active object.</summary>
        internal static void Wake(MonoBehaviour behaviour)
        {
            if (deferDepth > 0)
            {
                deferred.Add(behaviour);
                return;
            }
            if (behaviour.isDestroyed || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            ScriptMessages.Set messages = ScriptMessages.For(behaviour.GetType());
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                ScriptMessages.Call(behaviour, messages.Awake);
            }
            if (behaviour.enabled && !behaviour.onEnabled && !behaviour.isDestroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.onEnabled = true;
                ScriptMessages.Call(behaviour, messages.OnEnable);
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.onEnabled)
            {
                behaviour.onEnabled = false;
                ScriptMessages.Call(behaviour, ScriptMessages.For(behaviour.GetType()).OnDisable);
            }
        }

        internal static void BeginDefer()
        {
            deferDepth++;
        }

        /// <summary>Wakes the scripts held back while a scene was built, in the order they came.</summary>
        internal static void EndDefer()
        {
            if (--deferDepth > 0)
            {
                return;
            }
            List<MonoBehaviour> waiting = new List<MonoBehaviour>(deferred);
            deferred.Clear();
            foreach (MonoBehaviour behaviour in waiting)
            {
                Wake(behaviour);
            }
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy for the scripts, coroutines stop,
        /// the object leaves its parent and compares equal to null from then on.</summary>
        internal static void DestroyNow(Object target)
        {
            if ((object)target == null || target.isDestroyed)
            {
                return;
            }
            if (target is GameObject go)
            {
                List<GameObject> members = Subtree(go);
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                foreach (GameObject member in members)
                {
                    foreach (Component component in member.components.ToArray())
                    {
                        DestroyComponent(component);
                    }
                    member.isDestroyed = true;
                }
                go.transform.Attach(null);
            }
            else if (target is Component component)
            {
                if (!(component is Transform))
                {
                    DestroyComponent(component);
                    component.gameObject.components.Remove(component);
                }
            }
            else
            {
                target.isDestroyed = true;
            }
        }

        static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Disable(behaviour);
                behaviour.StopAllCoroutines();
                if (behaviour.awoken)
                {
                    ScriptMessages.Call(behaviour, ScriptMessages.For(behaviour.GetType()).OnDestroy);
                }
            }
            component.isDestroyed = true;
        }
        #endregion
    }
}
