using UnityEngine;

/// <summary>
/// Done two seconds after the spoon and the fork are both on the table.
/// </summary>
public class MakeTableTask : MonoBehaviour
{
    int placed;

    public void PlaceSpoonFork()
    {
        placed++;
        if (placed == 2)
        {
            Invoke("EndTask", 2f);
        }
    }

    void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
