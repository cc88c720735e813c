using UnityEngine;

public class TextureSelectionMenu : MonoBehaviour
{
    public GameObject[] locks;

    public void UpdateMenu()
    {
        foreach (GameObject lockOverlay in locks)
        {
            lockOverlay.SetActive(!UserPrefs.isTexturesUnlocked);
        }
    }
}
