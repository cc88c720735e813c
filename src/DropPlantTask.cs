/*
 * Counts plants dropped through Droped and, once the count reaches two, finishes the objective and
 * quest task three seconds later; taskComplete makes Update schedule this only once.
 */
using UnityEngine;

public class DropPlantTask : MonoBehaviour
{
    public int PlantDrop;
    bool taskComplete;

    // Update is called once per frame
    void Update()
    {
        if(taskComplete == false)
        {
            if(PlantDrop >= 2)
            {
                Invoke("EndTask", 3f);
                taskComplete = true;
            }
        }
    }

    public void Droped()
    {
        PlantDrop++;
    }

    void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
