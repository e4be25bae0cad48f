// Stand-in for Cinemachine's Cinemachine.CinemachineVirtualCameraBase: a virtual camera.
using UnityEngine;

namespace Cinemachine
{
    /// <summary>A virtual camera: it holds what it follows and looks at; nothing moves a real camera here.</summary>
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        [SerializeField] Transform follow;
        [SerializeField] Transform lookAt;

        /// <summary>The object the camera moves with.</summary>
        public Transform Follow
        {
            get { return follow; }
            set { follow = value; }
        }

        /// <summary>The object the camera aims at.</summary>
        public Transform LookAt
        {
            get { return lookAt; }
            set { lookAt = value; }
        }
    }
}
