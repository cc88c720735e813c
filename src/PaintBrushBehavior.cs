using UnityEngine;

/// <summary>
/// On the brush: the green bucket's drop makes the brush the item to pick up, and the brush's own
/// drop finishes the painting.
/// </summary>
public class PaintBrushBehavior : MonoBehaviour
{
    bool pickedUp;

    public void StartBehavior()
    {
        if (!pickedUp)
        {
            pickedUp = true;
            gameObject.tag = "PickupItem";
            gameObject.GetComponent<DropTask>().enabled = true;
            FindObjectOfType<InteractionManager>().ToPickUp = gameObject;
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, true);
        }
        else
        {
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            FindObjectOfType<QuestSystem>().TaskComplete();
        }
    }
}
