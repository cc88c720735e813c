/*
 * Places meat on one of three grill spots linked through drop1 and drop2. While the grill has a
 * plate, each spot takes one piece and briefly locks the player. The drop that completes all three
 * hides the plate and finishes the task.
 */
using UnityEngine;

public class DropMeat : MonoBehaviour
{
    public bool dropped;
    public GameObject meat;
    public DropMeat drop1;
    public DropMeat drop2;

    public void MeatDrop()
    {
        if (GameObject.Find("Grill").GetComponent<FindPetFood>().hasPlate)
        {
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            dropped = true;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
            // Turning off this spot's collider lets it take meat only once.
            GetComponent<BoxCollider>().enabled = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("holdBag", false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("pickBag");
            GameObject MeatObj = Instantiate(meat);
            MeatObj.transform.parent = transform;
            MeatObj.transform.localPosition = Vector3.zero;
            // Each piece sits at the spot's origin, turned 90 degrees about x.
            MeatObj.transform.localEulerAngles = new Vector3(90f, 0, 0);
            Invoke("ResetPlayer", 3f);
            // Only the last spot filled sees both others dropped, so the end runs once.
            if (drop1.dropped && drop2.dropped)
            {
                GameObject.Find("PlateBBQ").SetActive(false);
                Invoke("EndTask", 3f);
            }
        }
    }

    void ResetPlayer()
    {
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
    }

    void EndTask()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("holdBag", false);
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
    }
}
