// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: scenes built from code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loading a scene runs the builder the host registered for it; the objects made meanwhile
    /// belong to it and wake when it returns. Unloading destroys them at once.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>Scene index of objects made when no scene is loaded.</summary>
        const int NoSceneIndex = -1;

        static readonly Dictionary<int, Action> registered = new Dictionary<int, Action>();
        static readonly List<int> loaded = new List<int>();
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        static int activeIndex = NoSceneIndex;
        static int buildingIndex = NoSceneIndex;

        /// <summary>Stand-in member: the builder makes the scene's objects.</summary>
        public static void RegisterScene(int buildIndex, Action build)
        {
            registered[buildIndex] = build;
        }

        /// <summary>The scene a new root object joins: the one being built, else the active one.</summary>
        internal static int NewObjectSceneIndex
        {
            get { return buildingIndex != NoSceneIndex ? buildingIndex : activeIndex; }
        }

        internal static bool IsLoaded(int buildIndex)
        {
            return loaded.Contains(buildIndex);
        }

        /// <summary>Builds the scene at once, unloading the other scenes, and makes it active.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Build(sceneBuildIndex, LoadSceneMode.Single);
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
            if (!registered.TryGetValue(buildIndex, out Action build))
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
                build();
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
