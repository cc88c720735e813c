using UnityEngine;

public class InteractionManager : MonoBehaviour
{
    public GameObject ToPickUp;
}
