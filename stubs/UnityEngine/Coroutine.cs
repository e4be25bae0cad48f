// Stand-in for Unity's UnityEngine.Coroutine: a running coroutine, also yieldable.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A routine run by its MonoBehaviour, waiting after each step for what it yielded: the next
    /// frame, WaitForSeconds, a Coroutine, an AsyncOperation or a nested IEnumerator.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        /// <summary>Frame of the last step, so a routine moves at most once a frame.</summary>
        int lastFrame;
        double resumeTime;
        Coroutine waitCoroutine;
        /// <summary>The coroutine waiting for this one, resumed as soon as this one ends.</summary>
        Coroutine waitedBy;
        AsyncOperation waitOperation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>True when the routine may take its next step in this frame.</summary>
        internal bool IsReady()
        {
            if (lastFrame == Time.frameCount)
            {
                return false;
            }
            if (waitCoroutine != null)
            {
                return waitCoroutine.done;
            }
            if (waitOperation != null)
            {
                return waitOperation.isDone;
            }
            return Engine.time >= resumeTime;
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        internal void Advance()
        {
            lastFrame = Time.frameCount;
            waitCoroutine = null;
            waitOperation = null;
            resumeTime = 0;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (done)
            {
                return;
            }
            if (!more)
            {
                Stop();
                if (waitedBy != null && !waitedBy.done && waitedBy.waitCoroutine == this)
                {
                    waitedBy.Advance();
                }
                return;
            }
            switch (routine.Current)
            {
                case WaitForSeconds wait:
                    resumeTime = Engine.time + wait.seconds;
                    break;
                case Coroutine coroutine:
                    waitCoroutine = coroutine;
                    break;
                case AsyncOperation operation:
                    waitOperation = operation;
                    break;
                case IEnumerator nested:
                    waitCoroutine = owner.StartCoroutine(nested);
                    break;
            }
            if (waitCoroutine != null)
            {
                waitCoroutine.waitedBy = this;
            }
        }
    }
}
