using UnityEngine;

namespace net.evtanex.Singleton
{
    /// <summary>
    /// This class must be member of all singleton classes, except: <see cref="Singleton{T}"/> , as long as it follows the protocol:
    ///
    /// typeof(X) should inherit Singleton{X}
    /// </summary>
    public abstract class SingletonBase : MonoBehaviour
    {
        /// <summary>
        /// Every singleton type must implement this.
        /// </summary>
        public abstract void Elect();
    }
}
