using UnityEngine;

/// <summary>
/// The stain; washing it hides it and ends the task.
/// </summary>
public class StainTask : MonoBehaviour
{
    public void Wash()
    {
        gameObject.SetActive(false);
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
