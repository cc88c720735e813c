/*
 * Waits each frame for Kids to reach two. One second later it starts the school bus and frees the
 * player, and three seconds after that it advances the objective and completes the quest task.
 */
using UnityEngine;

public class BusStopTask : MonoBehaviour
{
    /// <summary>
    /// Latches once the count is reached, so Update schedules EndTask only once.
    /// </summary>
    bool done = false;
    public int Kids;
    void Start()
    {
        Kids = 0;    
    }

    void Update()
    {
        if (done == false)
        {
            if (Kids >= 2)
            {
                done = true;
                Invoke("EndTask", 1f);
            }
        }      
    }

    void EndTask()
    {
        FindObjectOfType<SchoolBusMove>().BusMove = true;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        Invoke("ShowEnd", 3f);
    }

    void ShowEnd()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
