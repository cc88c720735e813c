/*
 * Counts the player's passes through a shop doorway. It ends the shopping task on an entry after
 * the second counted pass, but only once shoppingDone is set; until then such an entry only shows
 * a reminder.
 */
using UnityEngine;

public class DoorwayScript : MonoBehaviour
{
    public int doorHit;
    bool passedDoor;
    public bool shoppingDone;

    // Use this for initialization
    void Start()
    {
        doorHit = 0;
        passedDoor = false;
        shoppingDone = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // passedDoor debounces entries: after a counted pass, further entries are ignored
            // until Reset runs 30 seconds later. Example: an entry at 0 s gives doorHit 1, entries
            // before 30 s do nothing, the next entry gives 2, and any entry after that checks
            // shoppingDone.
            if (doorHit < 2)
            {
                if (passedDoor == false)
                {
                    passedDoor = true;
                    doorHit++;
                    Invoke("Reset", 30f);
                }
            }
            else if (doorHit == 2 && shoppingDone)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0f);
                // Disabling the collider keeps this end sequence from starting twice.
                GetComponent<BoxCollider>().enabled = false;
                Invoke("EndTask", 2f);
            }
            else
            {
                SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "You have either not bought all items or forgot to pay the bill.\nComplete the Task.");
                Invoke("ShowHide", 2f);
            }
        }
    }

    void ShowHide()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "You have either not bought all items or forgot to pay the bill.\nComplete the Task.");
    }

    public void Reset()
    {
        passedDoor = false;
    }

    void EndTask()
    {
        FindObjectOfType<QuestSystem>().TaskComplete();        
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("BasketPicked", false);
    }
}
