/*
 * When food is put down, it starts the dog's eating animation and shows this object's first child.
 * It then removes the held item from the player's hands and completes the quest task.
 */
using UnityEngine;

public class DogFoodTask : MonoBehaviour
{
    public GameObject dog;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PutFood()
    {
        dog.GetComponent<Animator>().SetBool("dogEat", true);
        transform.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        // Unparenting, hiding and then clearing ToPickUp leaves the player with empty hands.
        GameObject.FindGameObjectWithTag("Player").GetComponent<InteractionManager>().ToPickUp.transform.SetParent(null);
        GameObject.FindGameObjectWithTag("Player").GetComponent<InteractionManager>().ToPickUp.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<InteractionManager>().ToPickUp = null;
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
