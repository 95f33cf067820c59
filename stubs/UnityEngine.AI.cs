// Stands in for Unity's navigation, which is not rebuilt.
namespace UnityEngine.AI;

public class NavMeshAgent : Component
{
    // Does not walk, since BOT only ever sends it to where it stands.
    public Vector3 destination;

    public float remainingDistance => Vector3.Distance(transform.position, destination);
}
