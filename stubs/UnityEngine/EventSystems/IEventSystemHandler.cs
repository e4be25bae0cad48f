// Stand-in for Unity's UnityEngine.EventSystems.IEventSystemHandler: the root of the UI event handler interfaces.
namespace UnityEngine.EventSystems
{
    /// <summary>The root of the UI event handler interfaces.</summary>
    public interface IEventSystemHandler
    {
    }
}
