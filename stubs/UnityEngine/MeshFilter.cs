// Stand-in for Unity's UnityEngine.MeshFilter: holds the mesh an object shows.
namespace UnityEngine
{
    /// <summary>Holds the mesh an object shows.</summary>
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
