using UnityEngine;

/// <summary>
/// The barbecue level: the grill with BBQTask, its smoke, finalposition and trigger collider, and
/// the meat in the player's hand with DropTask and its DropPosition on the grill.
/// </summary>
public class BarbecueLevel : Level
{
    public readonly BBQTask bbq;
    public readonly GameObject meat;
    public readonly DropTask meatDrop;

    public BarbecueLevel() : base("Put the meat on the grill and cook it", "Serve the barbecue")
    {
        // Dropping the meat and cooking it each count a task.
        quest.totalTasks = 2;
        GameObject grill = new GameObject("BBQ");
        grill.transform.position = new Vector3(5f, 0f, 5f);
        grill.AddComponent<AudioSource>();
        bbq = grill.AddComponent<BBQTask>();
        bbq.smoke = Child("Smoke", grill);
        bbq.smoke.SetActive(false);
        bbq.finalposition = Child("FinalPosition", grill, new Vector3(0f, 0f, -1f)).transform;
        bbq.tc = grill.AddComponent<BoxCollider>();
        bbq.tc.enabled = false;

        meat = Child("Meat", player, new Vector3(0.3f, 1f, 0.2f));
        meat.tag = "PickupItem";
        meatDrop = meat.AddComponent<DropTask>();
        meatDrop.DropPosition = Child("DropPosition", grill, new Vector3(0f, 1f, 0f)).transform;
        player.GetComponent<InteractionManager>().ToPickUp = meat;
    }
}
