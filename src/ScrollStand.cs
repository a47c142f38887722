/*
 * Runs the vehicle stand while MoveCamera is in phase 2. A drag moves it along z, MoveStand eases
 * it toward slots at z 0, 5 and 10, and the slot picks the vehicle saved under Auto. Vehicles 2
 * and 3 stay locked until their AutoUnlock flag is 1, and a tap on a locked slot opens the
 * purchase popup through Clicker unless onlyOne is set. Outside phase 2 the stand reports itself
 * unlocked and does not move.
 */
using UnityEngine;

public class ScrollStand : MonoBehaviour 
{
	/// <summary>
	/// Read here and by ScrollLevel: while it is true, taps on locked slots are used up without a
	/// popup.
	/// </summary>
	public bool onlyOne;
	public bool locked;

	public int autoCount;
	public int auto;
	int[] autoUnlock;
	int unlock;

	int numberOfAuto = 3;

	public GameObject popup;

	Vector3 scrollPosition;
	Touch touch;
	MoveCamera phase;

	void Awake()
	{
		phase = GameObject.Find ("Main Camera").GetComponent<MoveCamera>();
	}

	void Start()
	{
		autoUnlock = new int[numberOfAuto];

		for (int i = 0; i < numberOfAuto; i ++) 
		{
			autoUnlock[i] = PlayerPrefs.GetInt ("AutoUnlock" + i);
		}

		unlock = PlayerPrefs.GetInt ("Unlock");

		// A saved Unlock of 2 counts vehicle 2 as unlocked whatever its own flag says; Update
		// applies this again after each reload of the flags.
		if(unlock == 2)
		{
			autoUnlock[1] = 1;
		}

		scrollPosition = transform.position;

		// MoveStand runs every 0.01 seconds in every phase, but its changes to scrollPosition
		// reach the transform only when Update copies them in phase 2.
		InvokeRepeating ("MoveStand", 0.01f, 0.01f);
	}

	void Update()
	{
		if(phase.phase == 2)
		{
			for (int i = 0; i < numberOfAuto; i ++) 
			{
				autoUnlock[i] = PlayerPrefs.GetInt ("AutoUnlock" + i);
			}

			if(unlock == 2)
			{
				autoUnlock[1] = 1;
			}

			if (Input.touchCount > 0) {
				touch = Input.touches[0];

				if(touch.phase == TouchPhase.Moved)
				{
					// A drag moves the stand by an eighth of the finger's horizontal movement,
					// reversed.
					scrollPosition.z -= touch.deltaPosition.x / 8;
				}
			}

			if(transform.position.z > 2.5f && transform.position.z < 7.5f) 
			{
				if(autoUnlock[1] == 0)
				{
					locked = true;

					if(phase.nextTouch == true && onlyOne == false)
					{
						InstantiateUnlockAutoPopup(2);
						phase.nextTouch = false;
					}

					if(phase.nextTouch == true && onlyOne == true)
					{
						phase.nextTouch = false;
					}

				}

				if(autoUnlock[1] == 1)
				{
					locked = false;
				}
			}
				
			if(transform.position.z > 7.5f && transform.position.z < 12.5f) 
			{
				if(autoUnlock[2] == 0)
				{
					locked = true;
					if(phase.nextTouch == true && onlyOne == false)
					{
						InstantiateUnlockAutoPopup(3);
						phase.nextTouch = false;
					}

					if(phase.nextTouch == true && onlyOne == true)
					{
						phase.nextTouch = false;
					}
				}
					
				if(autoUnlock[2] == 1)
				{
					locked = false;
				}
			}

			// Vehicle 1 is always unlocked; vehicles 2 and 3 keep the locked state set above.
			if(transform.position.z > -1f && transform.position.z < 2.5f) 
			{
				auto = 1;
				locked = false;
			}

			if(transform.position.z > 2.5f && transform.position.z < 7.5f)
			{
				auto = 2;
			}

			if(transform.position.z > 7.5f && transform.position.z < 12.5f) 
			{
				auto = 3;
			}

			PlayerPrefs.SetInt ("Auto", auto);

			for (int i = 0; i < numberOfAuto; i ++) 
			{
				PlayerPrefs.SetInt ("AutoUnlock" + i, autoUnlock [i]);
				if(i == numberOfAuto)
				{
					i = 0;
				}
			}

			transform.position = scrollPosition;
		}
		else
		{
			locked = false;
		}
	}

	/// <summary>
	/// autoCount 2 or 3 makes Price charge 3200 or 4800 and set AutoUnlock1 or AutoUnlock2.
	/// </summary>
	public void InstantiateUnlockAutoPopup(int count)
	{
		autoCount = count;
		GameObject.Find ("Alletra").GetComponent <Clicker>().Popup();
	}

	void MoveStand()
	{
		// As in ScrollLevel, touch holds the last touch seen, so easing waits until that touch has
		// ended.
		if(touch.phase != TouchPhase.Moved && touch.phase != TouchPhase.Began)
		{
			// Each call moves 0.1 toward the nearest slot, e.g. z 3.2 rises and snaps to 5 once it
			// is between 4.8 and 5.1; between 2.3 and 2.7 nothing moves.
			if(transform.position.z < -0.2f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + 0.1f);
			}

			// Between the easing ranges the stand is snapped exactly onto its slot.
			if(transform.position.z > -0.2f && transform.position.z < 0.2f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, 0);
			}

			if(transform.position.z > 0.2f && transform.position.z < 2.3f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - 0.1f);
			}

			if(transform.position.z > 2.7f && transform.position.z < 4.8f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + 0.1f);
			}

			if(transform.position.z > 4.8f && transform.position.z < 5.1f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, 5);
			}
				
			if(transform.position.z > 5.1f && transform.position.z < 7.5f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - 0.1f);
			}

			if(transform.position.z > 7.5f && transform.position.z < 9.9f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z + 0.1f);
			}

			if(transform.position.z > 9.9f && transform.position.z < 10.2f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, 10);
			}

			if(transform.position.z > 10.2f) 
			{
				scrollPosition = new Vector3(scrollPosition.x, scrollPosition.y, scrollPosition.z - 0.1f);
			}
		}
	}
}
