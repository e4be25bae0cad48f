// Stand-in for Unity's UnityEngine.Mesh: a 3D shape asset, known here by its name only.
namespace UnityEngine
{
    /// <summary>A 3D shape asset, known here by its name only.</summary>
    public class Mesh : Object
    {
    }
}
