// Stand-in for Unity's UnityEngine.SceneManagement.Scene: a handle on a scene by build index.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A scene handle. The default value (or a scene that was never loaded) is invalid, with
    /// build index -1.
    /// </summary>
    public struct Scene
    {
        /// <summary>Build index + 1; 0 is no scene.</summary>
        readonly int handle;

        internal Scene(int buildIndex)
        {
            handle = buildIndex >= 0 ? buildIndex + 1 : 0;
        }

        public int buildIndex
        {
            get { return handle - 1; }
        }

        public string name
        {
            get { return SceneManager.NameOf(buildIndex); }
        }

        public bool isLoaded
        {
            get { return handle > 0 && SceneManager.IsLoaded(buildIndex); }
        }

        public bool IsValid()
        {
            return handle > 0;
        }

        public GameObject[] GetRootGameObjects()
        {
            int index = buildIndex;
            List<GameObject> roots = Engine.LiveGameObjects().FindAll(go => go.transform.parent == null && go.sceneIndex == index);
            return roots.ToArray();
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a.handle == b.handle;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a.handle != b.handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene scene && scene.handle == handle;
        }

        public override int GetHashCode()
        {
            return handle;
        }
    }
}
