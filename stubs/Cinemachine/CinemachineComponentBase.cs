// Stand-in for Cinemachine's Cinemachine.CinemachineComponentBase: one stage of a virtual camera's pipeline.
namespace Cinemachine
{
    /// <summary>One stage of a virtual camera's pipeline, kept beside the camera on its object.</summary>
    public abstract class CinemachineComponentBase : UnityEngine.MonoBehaviour
    {
        /// <summary>The virtual camera this stage belongs to.</summary>
        public CinemachineVirtualCameraBase VirtualCamera
        {
            get { return GetComponent<CinemachineVirtualCameraBase>(); }
        }
    }
}
