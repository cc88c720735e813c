/*
 * Tracks the player, found by the "Player" tag, walking up to three family members, and shows each
 * one's request in the tutorial dialog box for two seconds the first time the player comes near.
 * Update counts distinct visits. When all three are counted, it finishes the level once, and two
 * seconds later it advances the objective, completes the quest task and frees the player.
 */
using UnityEngine;

public class AskForGroceryTask : MonoBehaviour
{
    /// <summary>
    /// Number of distinct characters visited, from 0 to 3.
    /// </summary>
    int asked;
    bool levelFinish;
    bool manVisit = false, boyVisit = false, girlVisit = false;
    public GameObject Mom, Man, boy, girl;
    public float HitDist;

    // Start is called before the first frame update
    void Start()
    {
        Mom = GameObject.FindWithTag("Player");
        asked = 0;
        levelFinish = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!levelFinish)
        {
            if (asked < 3)
            {
                // Only one character is tested per frame, in the order man, boy, girl. While the
                // player is within HitDist of the man, the boy and girl are not checked.
                if (Vector3.Distance(Mom.transform.position, Man.transform.position) < HitDist)
                {
                    if (!manVisit)
                    {
                        manVisit = true;
                        asked++;
                        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Bring steak, but do take care of budget...");
                        Invoke("HideShow", 2f);
                    }
                }
                else if (Vector3.Distance(Mom.transform.position, boy.transform.position) < HitDist)
                {
                    if (!boyVisit)
                    {
                        boyVisit = true;
                        asked++;
                        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "I want Nutella... <3");
                        Invoke("HideShow", 2f);
                    }
                }
                else if (Vector3.Distance(Mom.transform.position, girl.transform.position) < HitDist)
                {
                    if (!girlVisit)
                    {
                        girlVisit = true;
                        asked++;
                        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Please bring chocolates and candies... :P");
                        Invoke("HideShow", 2f);
                    }
                }
            }
            else if (asked == 3)
            {
                levelFinish = true;
                Invoke("EndTask", 2f);
            }
        }
    }

    /// <summary>
    /// Clears only manVisit; asked and the other two flags keep their values.
    /// </summary>
    void Reset()
    {
        manVisit = false;
    }

    /// <summary>
    /// Hides the dialog box; the same text is passed whichever request was shown.
    /// </summary>
    void HideShow()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "Bring steak, but do take care of budget...");
    }

    void EndTask()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete();

        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
    }
}
