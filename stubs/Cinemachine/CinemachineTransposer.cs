// Stand-in for Cinemachine's Cinemachine.CinemachineTransposer: keeps the camera at an offset from its Follow target.
using UnityEngine;

namespace Cinemachine
{
    /// <summary>Keeps the camera at an offset from its Follow target.</summary>
    public class CinemachineTransposer : CinemachineComponentBase
    {
        public Vector3 m_FollowOffset;
    }
}
