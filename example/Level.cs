using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What every level's scene holds, built as Unity loads a scene: the player (tagged Player, with
/// PlayerController, InteractionManager and Animator), References with the HUD's use and pickup
/// buttons, TutorialManager with its dialog box, ObjectiveManager with the level's objectives and
/// QuestSystem. Building it starts a new scene.
/// </summary>
public class Level
{
    public readonly GameObject player, useButton, pickupButton, dialogBox, levelComplete;
    public readonly Text dialogText, objectiveText;
    public readonly QuestSystem quest;
    public readonly References references;

    public Level(params string[] objectives)
    {
        Host.Reset();
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<PlayerController>();
        player.AddComponent<InteractionManager>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();

        references = new GameObject("References").AddComponent<References>();
        references.player = player;
        references.hud = new GameObject("HUD");
        references.useButton = Hidden("UseButton");
        references.pickupButton = Hidden("PickupButton");
        useButton = references.useButton;
        pickupButton = references.pickupButton;

        TutorialManager tutorial = new GameObject("TutorialManager").AddComponent<TutorialManager>();
        dialogBox = tutorial.dialogBox = Hidden("DialogBox");
        dialogText = tutorial.dialogText = dialogBox.AddComponent<Text>();

        ObjectiveManager objectiveManager = new GameObject("ObjectiveManager").AddComponent<ObjectiveManager>();
        objectiveManager.objectives = objectives;
        objectiveText = objectiveManager.objectiveText = new GameObject("ObjectiveText").AddComponent<Text>();

        quest = new GameObject("QuestSystem").AddComponent<QuestSystem>();
        levelComplete = quest.levelCompletePanel = Hidden("LevelComplete");
    }

    /// <summary>The dialog box's text while it shows, else null.</summary>
    public string Dialog { get { return dialogBox.activeSelf ? dialogText.text : null; } }
    public bool PlayerBusy { get { return player.GetComponent<PlayerController>().isBusy; } }

    public static GameObject Hidden(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    public static GameObject Child(string name, GameObject parent, Vector3 localPosition = default)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.transform.localPosition = localPosition;
        return g;
    }
}
