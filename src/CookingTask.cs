/*
 * Drives the stove. DropTask calls PanPlaced when the pan lands, which swaps the drop collider for
 * the cook collider. UseCookingStove then locks the player at the stove, shows fire at one second
 * and smoke at two, and finishes at five seconds.
 */
using UnityEngine;

public class CookingTask : MonoBehaviour
{
    public Collider Drop, Cook;
    public bool placePan, UseStove;

    public GameObject fire;
    public Transform finalposition;

    public GameObject Smoke;

    public void UseCookingStove()
    {
        // Cooking needs the pan to be placed first and runs only once.
        if (placePan == true && UseStove == false)
        {
            if (UserPrefs.isSound == true)
            {
                GetComponent<AudioSource>().Play();
            }
            Invoke("startFire", 1f);
            Invoke("startSmoke", 2f);
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            GameObject.FindWithTag("Player").transform.position = finalposition.position;
            GameObject.FindWithTag("Player").transform.localEulerAngles = finalposition.localEulerAngles; 
            UseStove = true;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("cooking");
            Invoke("CompleteTask", 5f);
        }
    }

    public void PanPlaced()
    {
        placePan = true;
        Cook.enabled = true;
        Drop.enabled = false;
    }

    void startFire()
    {
        fire.SetActive(true);
    }

    void startSmoke()
    {
        Smoke.SetActive(true);
    }

    void CompleteTask()
    {
        // On level 18, control passes to PlaceBreakfastOnTable and isBusy is not cleared here.
        // Other levels advance the objective, free the player and complete the quest task.
        if(Constants.selectedLevel == 18)
        {
            FindObjectOfType<PlaceBreakfastOnTable>().StartBehavior();
        }else
        {
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();          
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
            FindObjectOfType<QuestSystem>().TaskComplete();
        }     
    }

    void End()
    {
    
    }
}
