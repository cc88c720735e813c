/*
 * Pulses the image's alpha forever, fading it in over one second and out over the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageFader : MonoBehaviour {

    public Image img;
    // Use this for initialization
    void Start () {
        StartCoroutine(Fade());
	}
	
    IEnumerator Fade()
    {
        while (true)
        {

            img.CrossFadeAlpha(1f, 1f, false);
            // Each wait matches its one-second fade, so a full in-and-out cycle lasts two seconds.
            yield return new WaitForSeconds(1.0f);
            img.CrossFadeAlpha(0f, 1f, false);
            yield return new WaitForSeconds(1.0f);
        }
    }
}
