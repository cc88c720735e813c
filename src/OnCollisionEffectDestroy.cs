/*
 * Removes the object this script is on as soon as a collider tagged Player enters its trigger.
 */
using UnityEngine;

public class OnCollisionEffectDestroy : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			Destroy(gameObject);
		}
	}
}
