// The start: does Unity's part for the barbecue level. It builds the scene as the level holds it,
// then plays it as a player would, printing what the game's own classes show at each step.
using System;
using UnityEngine;

BarbecueLevel level = new BarbecueLevel();
Host.Frame();

void Show(string step)
{
    Console.WriteLine($"[{Time.time,5:F2}s] {step}");
    Console.WriteLine($"    dialog: {level.Dialog ?? "(hidden)"}");
    Console.WriteLine($"    objective: {level.objectiveText.text}");
    Console.WriteLine($"    quest: {level.quest.tasksDone} of {level.quest.totalTasks} tasks done, level complete: {level.levelComplete.activeSelf}");
    Console.WriteLine($"    player busy: {level.PlayerBusy}, smoke: {level.bbq.smoke.activeSelf}, meat at {level.meat.transform.position}");
}

Show("The level starts");
level.bbq.BBQ();
Show("Use pressed with no meat on the grill");
Host.Run(3.2f);
Show("Three seconds later");
level.meatDrop.Drop();
Show("The meat is dropped on the grill");
level.bbq.BBQ();
Show("Use pressed again: cooking");
Host.Run(3.2f);
Show("Three seconds later");
