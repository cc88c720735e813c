using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool isBusy;
    public bool isRun;
}
