using UnityEngine;

public class ServeDesert : MonoBehaviour
{
    public void DesertServed()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
