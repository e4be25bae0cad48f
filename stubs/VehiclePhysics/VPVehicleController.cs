// Stand-in for Vehicle Physics' VehiclePhysics.VPVehicleController: the car's simulation.
namespace VehiclePhysics
{
    /// <summary>The car's simulation: plain data here, nothing drives it.</summary>
    public class VPVehicleController : VehicleBase
    {
        /// <summary>Signed forward speed in m/s (negative in reverse). Stand-in: set by tests or the host.</summary>
        public float speed;
    }
}
