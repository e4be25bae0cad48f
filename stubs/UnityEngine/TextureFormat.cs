// Stand-in for Unity's UnityEngine.TextureFormat: the pixel layout a texture is made with.
namespace UnityEngine
{
    /// <summary>The pixel layout a texture is made with.</summary>
    public enum TextureFormat
    {
        RGBA32 = 4
    }
}
