using UnityEngine;

/// <summary>
/// Done two seconds after the third fruit is in the bowl.
/// </summary>
public class MakeDesertTask : MonoBehaviour
{
    int fruits;

    public void addFruitInBowl()
    {
        fruits++;
        if (fruits == 3)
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
