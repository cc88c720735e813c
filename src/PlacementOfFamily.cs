/*
 * Returns the position of a randomly chosen child of this object.
 */
using UnityEngine;

public class PlacementOfFamily : MonoBehaviour
{
    public Transform[] Places;

    public Vector3 SetPosition()
    {
        return transform.GetChild(Random.Range(0, Places.Length)).position;
    }
}
