// Stand-in for Unity's UnityEngine.MonoBehaviour: the base of the game's scripts.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A script component: the engine calls its message methods (Awake, Update, ...) and runs its coroutines.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Awake has run.</summary>
        internal bool awoken;
        /// <summary>OnEnable has run and OnDisable not since.</summary>
        internal bool onEnabled;
        /// <summary>Start has run.</summary>
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine at once up to its first yield, then each frame as its yield
        /// instructions allow. The object must be active.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            coroutines.Add(coroutine);
            Engine.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null && coroutine.owner == this)
            {
                coroutine.Stop();
            }
        }

        /// <summary>Stops the coroutine running this very enumerator.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.routine == routine)
                {
                    coroutine.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Stop();
            }
        }
    }
}
