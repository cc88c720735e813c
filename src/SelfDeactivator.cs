/*
 * Turns its game object off a set number of seconds after each time it is enabled.
 */
using UnityEngine;

public class SelfDeactivator : MonoBehaviour {

    public float time = 1f;

    public bool isDeactiveByPooling = true;

    private void OnEnable()
    {
        Invoke("deactivate", time);
    }

    void deactivate()
    {
        gameObject.SetActive(false);
    }
}
