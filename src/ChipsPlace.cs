/*
 * Counts chips placed through DropTask and ends the task once both chips are down and the linked
 * BagBookBallDrop is already done.
 */
using UnityEngine;

public class ChipsPlace : MonoBehaviour
{
    public BagBookBallDrop bDrop;

    public bool check;

    int chipsPlaced;

    // Use this for initialization
    void Start()
    {
        check = false;
        chipsPlaced = 0;
    }

    public void PlaceChips()
    {
        if (check == false)
        {
            chipsPlaced++;

            // Only the second placement latches check; if bDrop is not done at that moment,
            // nothing here schedules EndTask.
            if (chipsPlaced == 2)
            {
                check = true;
                if (bDrop.check == true)
                {
                    Invoke("EndTask", 2f);
                }
            }
        }       
    }

    public void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
