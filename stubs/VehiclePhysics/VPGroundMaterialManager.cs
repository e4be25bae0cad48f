// Stand-in for Vehicle Physics' VehiclePhysics.VPGroundMaterialManager: the ground materials in use.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>The ground materials in use.</summary>
    public class VPGroundMaterialManager : MonoBehaviour
    {
        public GroundMaterial[] groundMaterials;
    }
}
