using UnityEngine;

public class LawnMowerTask : MonoBehaviour
{
    public GameObject leaves;

    public void LeaveShowHide(bool show)
    {
        leaves.SetActive(show);
    }
}
