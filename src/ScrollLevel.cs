/*
 * Runs the level carousel while MoveCamera is in phase 1. A one-finger drag moves it along z, and
 * when it is not dragged it eases toward slots at z 0, 20, 40 and 60. The slot it rests near picks
 * the level saved under Level. Levels 3 and 4 stay locked until their LevelUnlock flag is 1, and a
 * tap there opens the purchase popup through Clicker unless the stand's onlyOne flag is set.
 */
using UnityEngine;

public class ScrollLevel : MonoBehaviour 
{
	public bool 	locked;
	public int 		level;
	public int 		levelCount;
	public int[] 	levelUnlock;
	int				numberOfLevel = 4;

	/// <summary>
	/// The target position: Update changes it and copies it to the transform at the end of each
	/// phase-1 frame, while the range checks read the previous frame's position.
	/// </summary>
	Vector3 	  	scrollPosition;
	Touch 			touch;
	MoveCamera 		phase;
	ScrollStand 	stand;

	void Awake()
	{
		stand = GameObject.Find ("Stand").GetComponent<ScrollStand>();
		phase = GameObject.Find ("Main Camera").GetComponent<MoveCamera>();
	}

	void Start()
	{
		levelUnlock = new int[numberOfLevel];

		for (int i = 0; i < numberOfLevel; i ++) 
		{
			levelUnlock[i] = PlayerPrefs.GetInt ("LevelUnlock" + i);
		}

		scrollPosition = transform.position;
	}

	void Update()
	{
		level = PlayerPrefs.GetInt ("Level");

		if(phase.phase == 1)
		{
			for (int i = 0; i < numberOfLevel; i ++)
			{
				levelUnlock[i] = PlayerPrefs.GetInt ("LevelUnlock" + i);
			}

			if (Input.touchCount > 0) 
			{
				touch = Input.touches[0];

				if(touch.phase == TouchPhase.Moved)
				{
					// Half the finger's horizontal movement, reversed, moves the carousel along z.
					scrollPosition.z -= touch.deltaPosition.x / 2;
				}
			}

			// touch holds the last touch seen, so easing runs only once that touch has ended;
			// before any touch its default phase is Began and nothing eases.
			if(touch.phase != TouchPhase.Moved && touch.phase != TouchPhase.Began)
			{
				// Outside each slot's window the carousel moves 20 units per second toward the
				// nearer slot, e.g. z 12 rises toward 20 and stops once it passes 19.
				if(transform.position.z < -1f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + Time.deltaTime * 20);
				}

				if(transform.position.z > 1f && transform.position.z < 10f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - Time.deltaTime * 20);
				}

				if(transform.position.z > 10f && transform.position.z < 19f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + Time.deltaTime * 20);
				}

				if(transform.position.z > 21f && transform.position.z < 30f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - Time.deltaTime * 20);
				}

				if(transform.position.z > 30f && transform.position.z < 39f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + Time.deltaTime * 20);
				}

				if(transform.position.z > 41f && transform.position.z < 50f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - Time.deltaTime * 20);
				}

				if(transform.position.z > 50f && transform.position.z < 59f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + Time.deltaTime * 20);
				}

				if(transform.position.z > 61f) 
				{
					scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - Time.deltaTime * 20);
				}
			}

			if(transform.position.z > -1f && transform.position.z < 1f) 
			{
				level = 1;
				locked = false;
			}

			if(transform.position.z > 19f && transform.position.z < 21f) 
			{
				level = 2;
				locked = false;
			}

			if(transform.position.z > 39f && transform.position.z < 41f) 
			{
				if(levelUnlock[2] == 0)
				{
					locked = true;

					// A tap on a locked slot is used up either way; the popup opens only when
					// onlyOne is false.
					if(phase.nextTouch == true && stand.onlyOne == false)
					{
						// Passes the level number; Price then charges 3 * 1150 and sets
						// LevelUnlock2.
						InstantiateUnlockLevelPopup(3);
						phase.nextTouch = false;
					}

					if(phase.nextTouch == true && stand.onlyOne == true)
					{
						phase.nextTouch = false;
					}
				}

				if(levelUnlock[2] == 1)
				{
					locked = false;
				}

				level = 3;
			}

			if(transform.position.z > 59f && transform.position.z < 61f)
			{
				if(levelUnlock[3] == 0)
				{
					locked = true;

					if(phase.nextTouch == true && stand.onlyOne == false)
					{
						InstantiateUnlockLevelPopup(4);
						phase.nextTouch = false;
					}

					if(phase.nextTouch == true && stand.onlyOne == true)
					{
						phase.nextTouch = false;
					}
				}

				if(levelUnlock[3] == 1)
				{
					locked = false;
				}

				level = 4;
			}

			for (int i = 0; i < numberOfLevel; i ++) 
			{
				PlayerPrefs.SetInt ("LevelUnlock" + i, levelUnlock [i]);

				if(i == numberOfLevel)
				{
					i = 0;
				}
			}

			transform.position = scrollPosition;
		}

		// Written every frame, even outside phase 1.
		PlayerPrefs.SetInt ("Level", level);
	}

	/// <summary>
	/// Stores the level number for Price and opens the popup through Clicker.
	/// </summary>
	public void InstantiateUnlockLevelPopup(int count)
	{
		levelCount = count;
		GameObject.Find ("Alletra").GetComponent <Clicker>().Popup();
	}
}
