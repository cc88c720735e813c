using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level's objectives one at a time.
/// </summary>
public class ObjectiveManager : SingletonForScripts<ObjectiveManager>
{
    public string[] objectives;
    public Text objectiveText;
    public int currentObjective;

    void Start()
    {
        ShowObjective();
    }

    public void NextObjective()
    {
        currentObjective++;
        ShowObjective();
    }

    void ShowObjective()
    {
        if (currentObjective < objectives.Length)
        {
            objectiveText.text = objectives[currentObjective];
        }
    }
}
