/*
 * Makes the dog follow the player on a NavMesh once SetBehavior is called. Each frame, Update
 * re-targets the player's DogFollowPoint child and picks the walk or run animation and speed from
 * the player's running state.
 */
using UnityEngine;
using UnityEngine.AI;

public class DogWalk : MonoBehaviour
{
    public GameObject leash;
    bool startWalking;
    GameObject player;
    NavMeshAgent dogAgent;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        dogAgent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startWalking)
        {
            if (dogAgent.velocity.magnitude == 0)
            {
                gameObject.GetComponent<Animator>().SetBool("dogRun", false);
                gameObject.GetComponent<Animator>().SetBool("dogWalk", false);
            }
            else
            {
                if (player.GetComponent<PlayerController>().isRun == true)
                {
                    gameObject.GetComponent<Animator>().SetBool("dogRun", true);
                    gameObject.GetComponent<Animator>().SetBool("dogWalk", false);
                    // The dog moves at 3.5 while the player runs and at 1.5 otherwise.
                    dogAgent.speed = 3.5f;
                }
                else
                {
                    gameObject.GetComponent<Animator>().SetBool("dogRun", false);
                    gameObject.GetComponent<Animator>().SetBool("dogWalk", true);
                    dogAgent.speed = 1.5f;
                }
            }
            dogAgent.SetDestination(player.transform.Find("DogFollowPoint").position);
        }
    }

    public void SetBehavior()
    {
        // Disabling the collider and clearing the tag take the dog out of further interaction
        // before it starts following.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.tag = "Untagged";
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        startWalking = true;
        // Resume restarts the agent if it was stopped.
        dogAgent.Resume();
    }

    void ActiveLeash()
    {
        leash.SetActive(true);
    }
}
