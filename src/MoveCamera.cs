using UnityEngine;

/// <summary>
/// Moves the camera between the level stand (phase 1), the vehicle stand (phase 2) and the upgrades
/// (phase 3). Next on a locked level or vehicle sets nextTouch, which the carousel turns into the buy
/// popup; Next from the upgrades loads the chosen level's scene.
/// </summary>
public class MoveCamera : MonoBehaviour 
{
	public int phase = 1;
	public bool nextTouch;

	/// <summary>
	/// Camera position for each phase.
	/// </summary>
	public Vector3[] positions;

	/// <summary>
	/// Scene name for each "Level", 1 first.
	/// </summary>
	public string[] levels;

	ScrollLevel level;
	ScrollStand stand;

	void Awake () 
	{
		level = GameObject.Find ("Level").GetComponent<ScrollLevel>();
		stand = GameObject.Find ("Stand").GetComponent<ScrollStand>();
	}

	void Update () 
	{
		transform.position = positions [phase - 1];
	}

	void Next () 
	{
		if ((phase == 1 && level.locked) || (phase == 2 && stand.locked)) 
		{
			nextTouch = true;
		}
		else if (phase == 3) 
		{
			Application.LoadLevel (levels [PlayerPrefs.GetInt ("Level") - 1]);
		}
		else 
		{
			phase ++;
		}
	}

	void Back () 
	{
		if (phase > 1) 
		{
			phase --;
		}
	}
}
