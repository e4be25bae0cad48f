// Stand-in for Unity's UnityEngine.Camera: a view into the scene; nothing is rendered.
namespace UnityEngine
{
    /// <summary>A view into the scene, switched on and off by the game; nothing is rendered.</summary>
    public class Camera : Behaviour
    {
    }
}
