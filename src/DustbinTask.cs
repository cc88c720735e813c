/*
 * Counts paper balls thrown in through throwPaperBall and, at exactly the sixth, advances the
 * objective and completes the quest task three seconds later.
 */
using UnityEngine;

public class DustbinTask : MonoBehaviour
{
    int paperballs;

    // Use this for initialization
    void Start()
    {
        paperballs = 0;
    }

    public void throwPaperBall()
    {
        paperballs++;
        if (paperballs == 6)
        {
            Invoke("EndTask" , 3f);
        }
    }

    void EndTask() {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
