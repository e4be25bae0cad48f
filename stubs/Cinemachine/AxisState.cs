// Stand-in for Cinemachine's Cinemachine.AxisState: one input-driven axis of a free-look camera.
using System;

namespace Cinemachine
{
    /// <summary>One input-driven axis of a free-look camera. Plain values: input does not move Value here.</summary>
    [Serializable]
    public struct AxisState
    {
        /// <summary>The axis position.</summary>
        public float Value;

        /// <summary>The input pushing the axis.</summary>
        public float m_InputAxisValue;
    }
}
