/*
 * Turns short taps into actions on 3D objects. A touch counts as a tap only if it ends within
 * comfortZone pixels of where it began on both axes. A ray from the main camera then picks the
 * collider under the finger. Which collider names respond depends on the camera's phase value. The
 * action goes to the level stand, auto stand or popup component fetched in Awake.
 */
using UnityEngine;

public class TouchGameObject : MonoBehaviour 
{	
	public bool touched;
	public bool oneTouch;
	public float comfortZone = 10.0f;
	public int popupCount; 
	private Clicker popup;
	private Vector2 startPos;
	private MoveCamera phase;
	private ScrollStand standAuto;
	private ScrollLevel standLevel;
	/// <summary>
	/// Each lookup needs an object with that exact name in the scene; if one is missing,
	/// GetComponent is called on null and Awake throws, leaving the later fields unset.
	/// </summary>
	void Awake ()
	{
		popup = GameObject.Find("Maxking").GetComponent<Clicker>();
		standAuto = GameObject.Find("Stand").GetComponent<ScrollStand>();
		standLevel = GameObject.Find("Level").GetComponent<ScrollLevel>();	
		phase = GameObject.Find("Main Camera").GetComponent<MoveCamera>();
	}
	void Update () 
	{
		TapSelect();
	}
		
	private void TapSelect()
	{		
		foreach (Touch t in Input.touches) 
		{
			if (t.phase == TouchPhase.Began) 
			{
				startPos = t.position;
				touched = true;
			}
		
			if (t.phase == TouchPhase.Moved)
			{
				// Either axis alone can cancel the tap: with comfortZone 10 and a start at
				// (100,100), a move to (108,112) has a y change of 12 > 10, so touched turns
				// false.
				if (Mathf.Abs(t.position.x - startPos.x) > comfortZone || Mathf.Abs(t.position.y - startPos.y) > comfortZone) 
				{
					touched = false;
				}
			} 
		
			if (t.phase == TouchPhase.Ended) 
			{
				// Only a touch that began and never left the comfort zone reaches the raycast; a
				// drag ends with touched false and does nothing.
				if (touched)
				{						
					Ray ray = Camera.main.ScreenPointToRay(t.position);
					RaycastHit hit;
			
					if (Physics.Raycast(ray, out hit)) 
					{
						// Phases 1 and 2 respond only while standAuto.onlyOne is false, while
						// phase 3 is gated by this component's own oneTouch flag instead.
						if (phase.phase == 1 && standAuto.onlyOne == false) 
						{
							switch(hit.collider.name)
							{
								case "LockLevel3":
									standLevel.InstantiateUnlockLevelPopup(3);
								break;
							}	
						}
						
						if (phase.phase == 2 && standAuto.onlyOne == false) 
						{
							switch(hit.collider.name)
							{
								case "Lock2":
									standAuto.InstantiateUnlockAutoPopup(2);
								break;
								
								case "Lock3":
									standAuto.InstantiateUnlockAutoPopup(3);
								break;
							}
						}
						
						if (phase.phase == 3 && oneTouch == false) 
						{
							switch(hit.collider.name)
							{
								case "SpeedBycicle":
									// popupCount gets the item's index (1 to 9) before Popup() is
									// called, so anything reading it during that call sees the
									// tapped item.
									popupCount = 1;
									popup.Popup();
								break;
								
								case "RotateBycicle":
									popupCount = 2;
									popup.Popup();
								break;
								
								case "DownForceBycicle":
									popupCount = 3;
									popup.Popup();
								break;
								
								case "SpeedMoto":
									popupCount = 4;
									popup.Popup();
								break;
								
								case "RotateMoto":
									popupCount = 5;
									popup.Popup();
								break;
								
								case "DownForceMoto":
									popupCount = 6;
									popup.Popup();
								break;
								
								case "SpeedATV":
									popupCount = 7;
									popup.Popup();
								break;
								
								case "RotateATV":
									popupCount = 8;
									popup.Popup();
								break;
								
								case "DownForceATV":
									popupCount = 9;
									popup.Popup();
								break;
							}
						}
					}
				}
			}
		}
	}
}
