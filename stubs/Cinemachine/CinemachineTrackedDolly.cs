// Stand-in for Cinemachine's Cinemachine.CinemachineTrackedDolly: moves the camera along a path.
namespace Cinemachine
{
    /// <summary>Moves the camera along a path.</summary>
    public class CinemachineTrackedDolly : CinemachineComponentBase
    {
        /// <summary>Where on the path the camera sits.</summary>
        public float m_PathPosition;
    }
}
