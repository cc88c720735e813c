/*
 * Drives a wandering NPC on a NavMesh. Once enabled, it picks a random point within moveRadious of
 * itself, clamped to the x/z limits, sends the agent there, moves a detached flag marker to that
 * point, and reschedules itself after a random idle time. A 0.1 s repeating tick feeds the agent's
 * speed, capped at 1, to the animator. DisableNPC cancels both scheduled calls. Family NPCs enable
 * themselves in Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class NPCPopulation : MonoBehaviour
{
    [SerializeField] [Range(10, 50)] private float moveRadious;
    public Vector2 xLimmits, zLimmits;
    public float minIdleTime = 15f;
    public float maxIdleTime = 25f;
    private Transform _flag;
    private Animator anim;
    private NavMeshAgent agent;
    public bool isFamily;
    /// <summary>
    /// Shared by all instances, so each NPC and its flag get a distinct numeric suffix.
    /// </summary>
    static int Count = 0;

    private void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        _flag = transform.Find("Flag");
        // Unparented so the flag stays at the target instead of following the NPC.
        _flag.transform.parent = null;
        _flag.name += Count;
        gameObject.name += Count;
        Count++;
        if(isFamily)
            EnableNPC();
    }

    void MoveTowardTarget()
    {
        float x = Random.Range(-moveRadious, moveRadious);
        float z = Random.Range(-moveRadious, moveRadious);
        Vector3 target = transform.position + new Vector3(x, 0, z);

        // For example, with xLimmits (0, 100) a target x of -12 becomes 0.
        target.x = Mathf.Clamp(target.x, xLimmits.x, xLimmits.y);
        target.z = Mathf.Clamp(target.z, zLimmits.x, zLimmits.y);

        if (agent && agent.isActiveAndEnabled && !agent.isStopped)
        {
            agent.SetDestination(target);
        }
        else
        {
            // A stopped family agent that still has a path is only resumed here; the new target is
            // not sent this round.
            if (agent && agent.hasPath && isFamily)
            {
                agent.isStopped = false;
            }
        }

        _flag.transform.position = target;
        Invoke("MoveTowardTarget", Random.Range(minIdleTime, maxIdleTime));
    }


    public void DisableNPC()
    {
        // Stops both the wander loop and the animation tick.
        CancelInvoke();
        if (agent && agent.isActiveAndEnabled)
        {
            agent.isStopped = true;
            agent.enabled = false;
        }

        if (anim)
            anim.enabled = false;
    }

    public void EnableNPC()
    {
        // Cleared first so repeated calls do not stack extra loops or ticks.
        CancelInvoke();
        if (anim)
            anim.enabled = true;

        if (agent)
        {
            agent.enabled = true;
            agent.isStopped = false;
            Invoke("MoveTowardTarget", 3f);
            InvokeRepeating("CustomUpdate", .1f, .1f);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("NPC") || collision.gameObject.CompareTag("Player"))
        {
            transform.Rotate(new Vector3(0, 90, 0));
        }
    }

    private void CustomUpdate()
    {
        anim.SetFloat("Speed", Mathf.Clamp(agent.velocity.magnitude, 0, 1));
    }
}
