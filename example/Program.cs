// The start: does Unity's part for the barbecue level. It builds the scene as the level holds it,
// then plays it as a player would, printing what the game's own classes show at each step.
using System;
using UnityEngine;

Level level = new Level("Put the meat on the grill and cook it", "Serve the barbecue");
level.quest.totalTasks = 2;

GameObject grill = new GameObject("BBQ");
grill.transform.position = new Vector3(5f, 0f, 5f);
grill.AddComponent<AudioSource>();
BBQTask bbq = grill.AddComponent<BBQTask>();
bbq.smoke = Level.Child("Smoke", grill);
bbq.smoke.SetActive(false);
bbq.finalposition = Level.Child("FinalPosition", grill, new Vector3(0f, 0f, -1f)).transform;
bbq.tc = grill.AddComponent<BoxCollider>();
bbq.tc.enabled = false;

GameObject meat = Level.Child("Meat", level.player, new Vector3(0.3f, 1f, 0.2f));
meat.tag = "PickupItem";
DropTask drop = meat.AddComponent<DropTask>();
drop.DropPosition = Level.Child("DropPosition", grill, new Vector3(0f, 1f, 0f)).transform;
level.player.GetComponent<InteractionManager>().ToPickUp = meat;
Host.Frame();

void Show(string step)
{
    Console.WriteLine($"[{Time.time,5:F2}s] {step}");
    Console.WriteLine($"    dialog: {level.Dialog ?? "(hidden)"}");
    Console.WriteLine($"    objective: {level.objectiveText.text}");
    Console.WriteLine($"    quest: {level.quest.tasksDone} of {level.quest.totalTasks} tasks done, level complete: {level.levelComplete.activeSelf}");
    Console.WriteLine($"    player busy: {level.PlayerBusy}, smoke: {bbq.smoke.activeSelf}, meat at {meat.transform.position}");
}

Show("The level starts");
bbq.BBQ();
Show("Use pressed with no meat on the grill");
Host.Run(3.2f);
Show("Three seconds later");
drop.Drop();
Show("The meat is dropped on the grill");
bbq.BBQ();
Show("Use pressed again: cooking");
Host.Run(3.2f);
Show("Three seconds later");
