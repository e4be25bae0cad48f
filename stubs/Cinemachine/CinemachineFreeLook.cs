// Stand-in for Cinemachine's Cinemachine.CinemachineFreeLook: a camera orbiting its target on two axes.
namespace Cinemachine
{
    /// <summary>A camera orbiting its target on two axes.</summary>
    public class CinemachineFreeLook : CinemachineVirtualCameraBase
    {
        /// <summary>Around the target.</summary>
        public AxisState m_XAxis;

        /// <summary>From below to above the target.</summary>
        public AxisState m_YAxis;
    }
}
