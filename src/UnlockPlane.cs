/*
 * Removes a lock overlay once its unlock flag is saved: an object named Lock plus number + 1
 * watches AutoUnlock plus number, e.g. number 1 means Lock2 watches AutoUnlock1, and LockLevel
 * names watch LevelUnlock flags the same way.
 */
using UnityEngine;

public class UnlockPlane : MonoBehaviour 
{
	public int number;
	int autoUnlock;
	int levelUnlock;
	int count;

	void Awake()
	{
		count = number + 1;
	}

	void Update () 
	{
		if(transform.name == "Lock" + count) 
		{
			autoUnlock = PlayerPrefs.GetInt ("AutoUnlock" + number);

			if(autoUnlock == 1)
			{
				Destroy(gameObject);
			}
		}

		if(transform.name == "LockLevel" + count) 
		{
			levelUnlock = PlayerPrefs.GetInt ("LevelUnlock" + number);

			if(levelUnlock == 1)
			{
				Destroy(gameObject);
			}
		}
	}
}
