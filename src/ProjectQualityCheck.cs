/*
 * On devices reporting under 1200 MB of system memory, Awake deactivates the listed menu objects,
 * gameplay objects, or both, depending on the flags. For gameplay it also cuts each camera's draw
 * distance to 50 units.
 */
using UnityEngine;

public class ProjectQualityCheck : MonoBehaviour
{
    public bool isMainMenu;
	public GameObject[] mainMenuObjects;
	public bool isGamePlay;
	public GameObject[] gamePlayObjects;
	public Camera[] gamePlayCameras;

	private void Awake()
	{
		if (SystemInfo.systemMemorySize < 1200)
		{
			if (this.isMainMenu)
			{
				this.MaintainQuality(this.mainMenuObjects);
			}

			if (this.isGamePlay)
			{
				this.MaintainQuality(this.gamePlayObjects);

				// Anything farther than 50 units from these cameras stops being rendered.
				for (int i = 0; i < this.gamePlayCameras.Length; i++)
				{
					this.gamePlayCameras[i].farClipPlane = 50f;
				}
			}
		}
	}

	private void MaintainQuality(GameObject[] objs)
	{
		for (int i = 0; i < objs.Length; i++)
		{
			objs[i].SetActive(false);
		}
	}
}
