using UnityEngine;

public class WashTask : MonoBehaviour
{
    public bool hasCloths;
}
