/*
 * Plays a crying sound when the baby starts. StartBehavior turns the baby into a pickup item: it
 * swaps this component for DropTask and enables the end-task collider. After one second it
 * registers the baby with InteractionManager and shows the pickup button.
 */
using UnityEngine;

public class BabyBehavior : MonoBehaviour
{

    public GameObject endTask;

    // Start is called before the first frame update
    void Start()
    {
        SingletonForScripts<SoundManagerNew>.Instance.PlaySound(GameManager.SoundState.BABYCRYINGSOUND);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartBehavior()
    {
        gameObject.tag = "PickupItem";
        gameObject.GetComponent<BabyBehavior>().enabled = false;
        gameObject.GetComponent<DropTask>().enabled = true;
        endTask.GetComponent<BoxCollider>().enabled = true;
        Invoke("ShowPickUp", 1f);
    }

    void ShowPickUp()
    {
        FindObjectOfType<InteractionManager>().ToPickUp = gameObject;
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, true);
    }
}
