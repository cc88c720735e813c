/*
 * Switches control between the player and the player's car on a HUD button press: "CarExit" puts
 * the player back where the car stands, while "CarEnter" shows the car and tells any DriveToSchool
 * in the scene. Any other button name does nothing.
 */
using UnityEngine;

/// <summary>
/// The HUD's buttons; CarEnter and CarExit swap the player and the player's car.
/// </summary>
public class MenuItemInteraction : MonoBehaviour
{
    public void OnButtonPress(string button)
    {
        GameObject player = SingletonForScripts<References>.Instance.player;
        GameObject car = SingletonForScripts<References>.Instance.playerCar;
        if (button == "CarExit")
        {
            car.SetActive(false);
            // The player takes the car's position before it is shown.
            player.transform.position = car.transform.position;
            player.SetActive(true);
        }
        else if (button == "CarEnter")
        {
            player.SetActive(false);
            car.SetActive(true);
            if (FindObjectOfType<DriveToSchool>())
            {
                FindObjectOfType<DriveToSchool>().OnCarEnter();
            }
        }
    }
}
