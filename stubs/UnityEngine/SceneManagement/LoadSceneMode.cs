// Stand-in for Unity's UnityEngine.SceneManagement.LoadSceneMode.
namespace UnityEngine.SceneManagement
{
    /// <summary>Single replaces the loaded scenes; Additive loads beside them.</summary>
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }
}
