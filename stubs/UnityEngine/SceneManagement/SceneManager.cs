// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: scenes built from code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The host registers a builder per build index (RegisterScene, stand-in member); loading a
    /// scene runs its builder, and the objects made meanwhile belong to that scene. Their scripts
    /// wake (Awake / OnEnable) when the builder returns, as Unity wakes a loaded scene.
    /// LoadSceneAsync holds at progress 0.9 until allowSceneActivation, then the next frame builds
    /// the scene. Unloading destroys the scene's objects at once.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>Scene index of objects made when no scene is loaded.</summary>
        internal const int NoSceneIndex = -1;
        internal const int DontDestroyOnLoadIndex = -2;

        static readonly Dictionary<int, (string name, Action build)> registered = new Dictionary<int, (string, Action)>();
        static readonly List<int> loaded = new List<int>();
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        static int activeIndex = NoSceneIndex;
        static int buildingIndex = NoSceneIndex;

        /// <summary>Stand-in member: the builder makes the scene's objects.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            registered[buildIndex] = (name, build);
        }

        /// <summary>The scene a new root object joins: the one being built, else the active one.</summary>
        internal static int NewObjectSceneIndex
        {
            get { return buildingIndex != NoSceneIndex ? buildingIndex : activeIndex; }
        }

        internal static string NameOf(int buildIndex)
        {
            return registered.TryGetValue(buildIndex, out var scene) ? scene.name : null;
        }

        internal static bool IsLoaded(int buildIndex)
        {
            return loaded.Contains(buildIndex);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        }

        /// <summary>Builds the scene at once; Single unloads the other scenes and makes it active.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            Build(sceneBuildIndex, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation { sceneIndex = sceneBuildIndex, additive = mode == LoadSceneMode.Additive };
            pending.Add(operation);
            return operation;
        }

        /// <summary>Destroys the scene's objects at once (nothing if it is not loaded); the
        /// returned operation is done.</summary>
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            if (IsLoaded(sceneBuildIndex))
            {
                Unload(sceneBuildIndex);
            }
            return new AsyncOperation { sceneIndex = sceneBuildIndex, isDone = true };
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            return UnloadSceneAsync(scene.buildIndex);
        }

        /// <summary>The scene if it is loaded, else an invalid one.</summary>
        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            return IsLoaded(buildIndex) ? new Scene(buildIndex) : default(Scene);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(activeIndex);
        }

        /// <summary>Makes a loaded scene the one new objects join; false if it is not loaded.</summary>
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded)
            {
                return false;
            }
            activeIndex = scene.buildIndex;
            return true;
        }

        /// <summary>Builds the waiting async loads, in order, as far as they may activate.</summary>
        internal static void ActivatePendingLoads()
        {
            while (pending.Count > 0 && pending[0].allowSceneActivation)
            {
                AsyncOperation operation = pending[0];
                pending.RemoveAt(0);
                Build(operation.sceneIndex, operation.additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
                operation.isDone = true;
            }
        }

        internal static void Clear()
        {
            loaded.Clear();
            pending.Clear();
            activeIndex = NoSceneIndex;
            buildingIndex = NoSceneIndex;
        }

        static void Build(int buildIndex, LoadSceneMode mode)
        {
            if (!registered.TryGetValue(buildIndex, out var scene))
            {
                throw new ArgumentException("Scene with build index " + buildIndex + " couldn't be loaded: no builder is registered for it.");
            }
            if (mode == LoadSceneMode.Single)
            {
                Array.ForEach(loaded.ToArray(), Unload);
            }
            loaded.Add(buildIndex);
            if (mode == LoadSceneMode.Single || activeIndex == NoSceneIndex)
            {
                activeIndex = buildIndex;
            }
            int previous = buildingIndex;
            buildingIndex = buildIndex;
            Engine.BeginDefer();
            try
            {
                scene.build();
            }
            finally
            {
                buildingIndex = previous;
                Engine.EndDefer();
            }
        }

        static void Unload(int buildIndex)
        {
            foreach (GameObject go in Engine.LiveGameObjects())
            {
                if (go.transform.parent == null && go.sceneIndex == buildIndex)
                {
                    Engine.DestroyNow(go);
                }
            }
            loaded.Remove(buildIndex);
            if (activeIndex == buildIndex)
            {
                activeIndex = loaded.Count > 0 ? loaded[0] : NoSceneIndex;
            }
        }
    }
}
