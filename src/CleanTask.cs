/*
 * Handles one grass or dirt patch. A lawn mower entering a grass patch, or the player carrying a
 * vacuum into a dirt patch, briefly locks the player, plays the cleanup effects, calls
 * LawnTask.Remove and then destroys this object. The clean flag makes each patch react once.
 * Entering a dirt patch empty-handed shows a hint, and OnTriggerExit hides it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CleanTask : MonoBehaviour
{
    public bool grass;
    public bool dust;
    public bool dirt;
    bool clean;

    void OnTriggerEnter(Collider c)
    {
        if (clean == false)
        {
            // A mower entering a grass patch returns below whether or not a LawnTask exists, so it
            // never reaches the dirt check; on a non-grass patch the mower falls through to that
            // check.
            if (c.gameObject.transform.name.Contains("LawnMower"))
            {
                if (grass == true)
                {
                    if (FindObjectOfType<LawnTask>())
                    {
                        c.gameObject.GetComponent<LawnMowerTask>().LeaveShowHide(true);
                        clean = true;
                        SingletonForScripts<References>.Instance.player.GetComponent<PlayerController>().isBusy = true;
                        SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetFloat("motion", 0f);
                        FindObjectOfType<LawnTask>().Remove();
                        Invoke("HideLeaves", 0.5f);
                        // The leaves are hidden and the player is freed at the same 0.5 second
                        // mark.
                        Invoke("OnEnd",0.5f);
                    }
                    return;
                }
            }
       
             if (dirt == true)
             {
                if (c.gameObject.CompareTag("Player"))
                {
                    if (c.gameObject.GetComponent<InteractionManager>().ToPickUp != null)
                    {
                        if (c.gameObject.GetComponent<InteractionManager>().ToPickUp.name.Contains("vacuum") && dirt == true)
                        {
                            SingletonForScripts<References>.Instance.player.GetComponent<PlayerController>().isBusy = true;
                            SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetFloat("motion", 0f);
                            SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetTrigger("vacuum");
                            SingletonForScripts<References>.Instance.player.GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(true);
                            clean = true;
                            // The vacuum's first child stays shown until HideVacuumair runs at one
                            // second, and OnEnd frees the player at 1.6 seconds.
                            Invoke("HideVacuumair", 1f);
                            Invoke("OnEnd", 1.6f);
                        }
                    }else if (c.gameObject.CompareTag("Player"))
                    {
                        // The hint shows only when the player carries nothing; holding any other
                        // item shows nothing. Because this runs inside the dirt branch, the grass
                        // hint appears only on a patch flagged as both grass and dirt.
                        if (grass)
                            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "clean this grass patch");
                        if (dirt)
                            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "clean this dirt patch");
                    }
                }
            }
        }
   
    }

    void OnTriggerExit(Collider c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            if (grass)
                SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "clean this grass patch");
            if (dirt)
                SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "clean this dirt patch");
        }
    }

    void HideLeaves()
    {
        if (FindObjectOfType<LawnMowerTask>())
        {
            FindObjectOfType<LawnMowerTask>().LeaveShowHide(false);
        }
        // The grasscut effect spawns at the patch's x and z, at a fixed height.
        Instantiate(Resources.Load("Effects/grasscut"), new Vector3(transform.position.x, -0.174f, transform.position.z), Quaternion.identity);
    }

    void HideVacuumair()
    {
        SingletonForScripts<References>.Instance.player.GetComponent<InteractionManager>().ToPickUp.transform.GetChild(0).gameObject.SetActive(false);
        FindObjectOfType<LawnTask>().Remove();
    }

    void OnEnd()
    {
        SingletonForScripts<References>.Instance.player.GetComponent<Animator>().SetFloat("motion", 0f);
        SingletonForScripts<References>.Instance.player.GetComponent<PlayerController>().isBusy = false;
        // Destroying the patch removes its trigger, so it cannot be cleaned again.
        Destroy(gameObject);
    }
}
