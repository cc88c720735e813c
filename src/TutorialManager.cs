using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : SingletonForScripts<TutorialManager>
{
    public GameObject dialogBox;
    public Text dialogText;

    public void DialogBox(bool show, string text)
    {
        if (show)
        {
            dialogText.text = text;
        }
        dialogBox.SetActive(show);
    }
}
