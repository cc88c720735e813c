/*
 * Runs a cooking action at a grill. If the player has meat and it is not cooked yet, it plays a
 * sound when sound is on, shows smoke, places the player at finalposition and triggers the
 * "cooking" animation. Three seconds later it advances the objective and releases the player.
 * Without meat it shows a three-second hint instead.
 */
using UnityEngine;

public class BBQTask : MonoBehaviour
{
    public bool HaveMeat, dobbq;
    public Transform finalposition;
    public GameObject smoke;
    public Collider tc;
    bool show;

    public void BBQ()
    {
        // dobbq lets cooking happen only once, and show stops the hint from being scheduled again
        // while it is still visible.
        if(!dobbq && HaveMeat)
        {
            if (UserPrefs.isSound)
            {
                GetComponent<AudioSource>().Play();
            }
            smoke.SetActive(true);
            // isBusy stays true until EndTask clears it three seconds later.
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            GameObject.FindWithTag("Player").transform.position = finalposition.position;
            GameObject.FindWithTag("Player").transform.localEulerAngles = finalposition.localEulerAngles;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("cooking");
            dobbq = true;
            Invoke("EndTask", 3f);
        }
        else if(!dobbq && !show)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "place meat on bbq grill");
            show = true;
            Invoke("HideShow", 3f);
        }
    }

    public void ShowUseButton()
    {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, true);
    }

    void HideShow()
    {
        show = false;
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "place meat on bbq grill");
    }

    void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();

        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
    }
}
