using UnityEngine;

/// <summary>
/// Counts the cleaned patches; the task is done when every CleanTask patch of the scene is cleaned.
/// </summary>
public class LawnTask : MonoBehaviour
{
    int patches;
    int removed;

    void Start()
    {
        patches = FindObjectsOfType<CleanTask>().Length;
    }

    public void Remove()
    {
        removed++;
        if (removed == patches)
        {
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            FindObjectOfType<QuestSystem>().TaskComplete();
        }
    }
}
