// Stand-in for Unity's UnityEngine.AsyncOperation: a scene load or unload in progress.
namespace UnityEngine
{
    /// <summary>
    /// A scene load: progress stays at 0.9 until allowSceneActivation is true, then the next
    /// frame builds the scene (isDone, progress 1). A coroutine can yield it.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        internal bool additive;

        public bool allowSceneActivation = true;

        public bool isDone { get; internal set; }

        public float progress
        {
            get { return isDone ? 1f : 0.9f; }
        }
    }
}
