// Stand-in for Unity's UnityEngine.RenderSettings: scene-wide render settings (the sky).
namespace UnityEngine
{
    /// <summary>Scene-wide render settings.</summary>
    public static class RenderSettings
    {
        /// <summary>The material the sky is drawn with.</summary>
        public static Material skybox { get; set; }
    }
}
