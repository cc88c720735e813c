/*
 * Destroys its game object a set number of seconds after it is enabled.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {

    public float time = 1f;
    public bool destroytime = true;

    private void OnEnable()
    {
        Invoke("deactivate", time);
    }

    void deactivate()
    {
		Destroy(this.gameObject);
    }
}
