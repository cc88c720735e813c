/*
 * Counts placed objects. On the third, it marks itself checked and, if the chips placement is also
 * checked, advances the objective two seconds later.
 */
using UnityEngine;

public class BagBookBallDrop : MonoBehaviour
{
    public ChipsPlace chips;
    public bool check;
    int count;

    // Start is called before the first frame update
    void Start()
    {
        check = false;
        count = 0;
    }

    public void PlaceObject()
    {
        if (!check)
        {
            // Placements after the third are ignored because check stays true.
            count++;
            if (count == 3)
            {
                check = true;
                if(chips.check)
                    Invoke("EndTask", 2f);
            }
        }
    }

    public void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
