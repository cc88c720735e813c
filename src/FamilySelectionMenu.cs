using UnityEngine;

public class FamilySelectionMenu : MonoBehaviour
{
    public GameObject[] locks;

    public void OnInappUnlock()
    {
        foreach (GameObject lockOverlay in locks)
        {
            lockOverlay.SetActive(!UserPrefs.isFamilyUnlocked);
        }
    }
}
