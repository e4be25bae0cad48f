// Stand-in for Unity's UnityEngine.SceneManagement.Scene: a handle on a scene by build index.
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

        public bool isLoaded
        {
            get { return handle > 0 && SceneManager.IsLoaded(buildIndex); }
        }
    }
}
