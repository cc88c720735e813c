/*
 * Fades an Image between two colours as its horizontal scale crosses 0.3. It fades toward
 * targetColor above 0.3 and back to intialColor at or below it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchColor : MonoBehaviour
{
    public Color intialColor;
	public Color targetColor;
	public Image image;
	/// <summary>
	/// These two flags make each fade start once per crossing instead of restarting every frame.
	/// </summary>
	private bool isGrowing;
	private bool isShrinking;

	private void Start()
	{
		this.isGrowing = this.isShrinking = false;
	}

	private void Update()
	{
		if (this.image.transform.localScale.x > 0.3f && !this.isGrowing)
		{
			// This is a 0.2 second fade that ignores time scale and leaves alpha unchanged.
			this.image.CrossFadeColor(this.targetColor, 0.2f, true, false);
			this.isGrowing = true;
			this.isShrinking = false;
		}
		else if (this.image.transform.localScale.x <= 0.3f && !this.isShrinking)
		{
			this.image.CrossFadeColor(this.intialColor, 0.2f, true, false);
			this.isGrowing = false;
			this.isShrinking = true;
		}
	}
}
