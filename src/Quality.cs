/*
 * When system memory is under 1537 MB, Awake switches to the quality level named Fastest and logs
 * its name.
 */
using UnityEngine;

public class Quality : MonoBehaviour
{
    public string[] names;

	private void Awake()
	{
		this.names = QualitySettings.names;

		if (SystemInfo.systemMemorySize < 1537)
		{
			for (int i = 0; i < this.names.Length; i++)
			{
				if (this.names[i].Equals("Fastest"))
				{
					// Passing true also applies the expensive changes, such as anti-aliasing,
					// immediately.
					QualitySettings.SetQualityLevel(i, true);
					Debug.Log("Game Quality: " + this.names[i]);
				}
			}
		}
	}
}
