// Stand-in for Vehicle Physics' VehiclePhysics.VPGroundMarksRenderer: draws skid marks.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>Draws skid marks. Nothing drives here, so no marks are ever drawn.</summary>
    public class VPGroundMarksRenderer : MonoBehaviour
    {
        /// <summary>Removes every mark drawn so far (there are none here).</summary>
        public void Clear()
        {
        }
    }
}
