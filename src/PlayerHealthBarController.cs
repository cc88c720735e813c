/*
 * Shows health as a fraction by setting the fill amount of the Image on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBarController : MonoBehaviour
{
    private Image healthBar;

	private void Start()
	{
		this.healthBar = GetComponent<Image>();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Image.fillAmount runs from 0 to 1, so 0.5 fills half the bar; calling this before Start has
	/// cached the Image fails.
	/// </summary>
	public void setHealth(float health)
	{
		this.healthBar.fillAmount = health;
	}
}
