// Stand-in for Cinemachine's Cinemachine.CinemachineClearShot: picks among its child cameras.
using System.Linq;

namespace Cinemachine
{
    /// <summary>Picks among its child cameras: the virtual cameras on its direct children.</summary>
    public class CinemachineClearShot : CinemachineVirtualCameraBase
    {
        public CinemachineVirtualCameraBase[] ChildCameras
        {
            get
            {
                return GetComponentsInChildren<CinemachineVirtualCameraBase>(true)
                    .Where(child => child.transform.parent == transform)
                    .ToArray();
            }
        }
    }
}
