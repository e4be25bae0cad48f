// Stand-in for Unity's UnityEngine.AI.NavMeshAgent: a path-finding agent's goal and settings; it moves nothing.
namespace UnityEngine.AI
{
    /// <summary>
    /// A path-finding agent's goal and settings. It moves nothing: the vehicle code drives the car
    /// towards the destination.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }

        /// <summary>Sets the goal; true as the whole map is walkable here.</summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
