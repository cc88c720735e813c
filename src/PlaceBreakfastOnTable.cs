using UnityEngine;

/// <summary>
/// Level 18: after cooking, the breakfast shows on the table and the task ends here.
/// </summary>
public class PlaceBreakfastOnTable : MonoBehaviour
{
    public GameObject breakfast;

    public void StartBehavior()
    {
        breakfast.SetActive(true);
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
