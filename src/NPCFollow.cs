using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A child following the player until BusCheck is set; reaching the bus stop sets it and counts the
/// child there once.
/// </summary>
public class NPCFollow : MonoBehaviour
{
    public bool BusCheck;
    public NavMeshAgent npcAgent;

    void Update()
    {
        if (!BusCheck)
        {
            npcAgent.SetDestination(GameObject.FindWithTag("Player").transform.position);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!BusCheck && other.GetComponent<BusStopTask>())
        {
            BusCheck = true;
            other.GetComponent<BusStopTask>().Kids++;
        }
    }
}
