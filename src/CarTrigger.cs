/*
 * When the player enters this trigger while the player car is active, it presses the car-exit HUD
 * button and deactivates the trigger so it fires once. It then notifies DriveToSchool and
 * QuestSystem when each is present.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider _collider)
    {  
        Debug.Log(_collider.name);
        if (_collider.CompareTag("Player") && SingletonForScripts<References>.Instance.playerCar.activeInHierarchy)
        {
            SingletonForScripts<References>.Instance.hud.GetComponent<MenuItemInteraction>().OnButtonPress("CarExit");
            gameObject.SetActive(false);
            if (FindObjectOfType<DriveToSchool>())
                FindObjectOfType<DriveToSchool>().OnSchoolTriggerEnter();
            if (FindObjectOfType<QuestSystem>())
                FindObjectOfType<QuestSystem>().TaskComplete();
        }
    }
}
