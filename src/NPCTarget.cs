using UnityEngine;
using UnityEngine.AI;

public class NPCTarget : MonoBehaviour
{
    public void StartMoving(Transform target)
    {
        GetComponent<NavMeshAgent>().isStopped = false;
        GetComponent<NavMeshAgent>().SetDestination(target.position);
    }
}
