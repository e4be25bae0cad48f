// Stand-in for Cinemachine's Cinemachine.CinemachineComposer: aims the camera at an offset from its LookAt target.
using UnityEngine;

namespace Cinemachine
{
    /// <summary>Aims the camera at an offset from its LookAt target.</summary>
    public class CinemachineComposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset;
    }
}
