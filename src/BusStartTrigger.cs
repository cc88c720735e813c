/*
 * Trigger that starts the school bus. When the player enters, it sets the bus moving, hides the
 * traffic cars container and plays the engine sound. When an object whose name contains "Girl"
 * enters, it marks her as on the bus and sends her navigation agent to LevelEndTrigger.
 */
using UnityEngine;

public class BusStartTrigger : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            FindObjectOfType<SchoolBusMove>().BusMove = true;
            // The container is looked up by name only when References has none stored, and the
            // result is stored there. If nothing is found, hiding is skipped.
            if (SingletonForScripts<References>.Instance.trafficCarsContainer == null)
            {
                SingletonForScripts<References>.Instance.trafficCarsContainer = GameObject.Find("TrafficCarsContainer");
            }
            if (SingletonForScripts<References>.Instance.trafficCarsContainer)
            {
                SingletonForScripts<References>.Instance.trafficCarsContainer.SetActive(false);
            }
            SingletonForScripts<SoundManagerNew>.Instance.PlaySound(GameManager.SoundState.BUSENGINESOUND);
        }
        else if (collider.gameObject.name.Contains("Girl"))
        {
            // Expects the entering object to carry an NPCFollow component.
            collider.gameObject.GetComponent<NPCFollow>().BusCheck = true;

            collider.gameObject.GetComponent<NPCFollow>().npcAgent.SetDestination(GameObject.Find("LevelEndTrigger").transform.position);
        }
    }
}
