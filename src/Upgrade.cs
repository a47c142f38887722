/*
 * Makes sure each of the six upgrade levels (speed, rotation and down force under the Bycicle and
 * Moto keys) starts at 1. Start reads the levels from PlayerPrefs, where a missing key reads as 0,
 * and writes 1 back for any that is 0.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour 
{
	int speedBycicle = 0;
	int rotateBycicle = 0;

	int speedMoto = 0;
	int rotateMoto = 0;

	int downForceBycicle = 0;
	int downForceMoto = 0;

	void Start () 
	{
		speedBycicle = PlayerPrefs.GetInt ("SpeedBycicle");
		rotateBycicle = PlayerPrefs.GetInt ("RotateBycicle");
		downForceBycicle = PlayerPrefs.GetInt ("DownForceBycicle");

		speedMoto = PlayerPrefs.GetInt ("SpeedMoto");
		rotateMoto = PlayerPrefs.GetInt ("RotateMoto");
		downForceMoto = PlayerPrefs.GetInt ("DownForceMoto");

		// A stored level of 0 is treated as never set, so the lowest level ever saved is 1.
		if (speedBycicle == 0) 
		{
			speedBycicle = 1;
			PlayerPrefs.SetInt ("SpeedBycicle", speedBycicle);
		}
		if (rotateBycicle == 0) 
		{
			rotateBycicle = 1;
			PlayerPrefs.SetInt ("RotateBycicle", rotateBycicle);
		}
		if (downForceBycicle == 0) 
		{
			downForceBycicle = 1;
			PlayerPrefs.SetInt ("DownForceBycicle", downForceBycicle);
		}

		if (speedMoto == 0) 
		{
			speedMoto = 1;
			PlayerPrefs.SetInt ("SpeedMoto", speedMoto);
		}
		if (rotateMoto == 0) 
		{
			rotateMoto = 1;
			PlayerPrefs.SetInt ("RotateMoto", rotateMoto);
		}
		if (downForceMoto == 0) 
		{
			downForceMoto = 1;
			PlayerPrefs.SetInt ("DownForceMoto", downForceMoto);
		}
	}
}
