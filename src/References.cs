using UnityEngine;

/// <summary>
/// The scene objects that the tasks share: the player, the player's car, the HUD and its buttons.
/// </summary>
public class References : SingletonForScripts<References>
{
    public GameObject player;
    public GameObject playerCar;
    public GameObject hud;
    public GameObject trafficCarsContainer;
    public GameObject useButton;
    public GameObject pickupButton;

    public void ShowHideButton(ButtonType button, bool show)
    {
        if (button == ButtonType.UseButton)
        {
            useButton.SetActive(show);
        }
        else
        {
            pickupButton.SetActive(show);
        }
    }
}
