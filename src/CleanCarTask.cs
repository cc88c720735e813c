/*
 * Runs the car wash. CleanCar checks that the player holds a sponge, then locks the player into
 * the wash pose and animation. Six seconds later CompleteTask hides the sponge effect, swaps the
 * car to the clean material and completes the objective and quest task.
 */
using UnityEngine;

public class CleanCarTask : MonoBehaviour
{
    public Material CleanMaterial;
    public GameObject Car;
    public bool isCleanNow;
    public bool isSpongeInHand;
    public Transform finalposition;

    public void CleanCar()
    {
        // Empty hands show a three-second hint and stop here, before the name check below would
        // read a null object.
        if (GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp == null)
        {
           SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Use Sponge to clean");
            Invoke("Hide", 3f);
            return;
        }

        // isCleanNow lets the wash start only once, and any held item whose name contains Sponge
        // qualifies.
        if (!isCleanNow && GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp.name.Contains("Sponge"))
        {
            isCleanNow = true;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("carwash");

            GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            GameObject.FindWithTag("Player").transform.position = finalposition.position;
            GameObject.FindWithTag("Player").transform.localEulerAngles = finalposition.localEulerAngles;
            // CompleteTask reads ToPickUp again, so the sponge is expected to still be held when
            // it runs.
            Invoke("CompleteTask", 6f);
        }
    }

    void Hide()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "Use Sponge to clean");
    }

    public void CompleteTask()
    {
        GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(false);
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        Car.GetComponent<MeshRenderer>().material = CleanMaterial;
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
