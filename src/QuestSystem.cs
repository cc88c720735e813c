using UnityEngine;

/// <summary>
/// Counts the level's tasks done and shows the level-complete panel once all are done.
/// </summary>
public class QuestSystem : MonoBehaviour
{
    public int totalTasks = 1;
    public int tasksDone;
    public GameObject levelCompletePanel;

    public void TaskComplete()
    {
        tasksDone++;
        if (tasksDone >= totalTasks)
        {
            levelCompletePanel.SetActive(true);
        }
    }
}
