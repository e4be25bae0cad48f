// Stand-in for Unity's UnityEngine.YieldInstruction: base of what a coroutine can wait for.
namespace UnityEngine
{
    /// <summary>Base of the engine's yield instructions.</summary>
    public class YieldInstruction
    {
    }
}
