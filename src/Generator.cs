/*
 * Builds a level at Start by spawning count randomly chosen prefabs in a chain. After each spawn,
 * the position moves by an offset fixed for that prefab index, so the next piece starts where this
 * one ends.
 */
using UnityEngine;

public class Generator : MonoBehaviour {

	public int count;
		
	public GameObject[] objects;

	private int random;

	private float xPos;
	private float yPos;

	void Start () 
	{
		for (int i = 0; i < count; i++) 
		{
			// The int overload of Random.Range excludes its upper bound, so any index of objects
			// can be picked.
			random = Random.Range (0, objects.Length);

			Instantiate (objects [random], new Vector3 (xPos, yPos, 0), transform.rotation);

			// Offsets only step xPos down, so the chain grows toward negative x. Example: index 1
			// at (0,0) puts the next piece at (-16.3446, 12.78266).
			switch (random) {

			case 0:
				xPos -= 43f;
				break;

			case 1:
				xPos -= 16.3446f;
				yPos += 12.78266f;
				break;

			case 2:
				xPos -= 57.80005f;
				break;

			case 3:
				xPos -= 31.4099f;
				yPos -= 5.981f;
				break;

			case 4:
				xPos -= 60.37598f;
				yPos += 21.94f;	
				break;
			
			case 5:
				xPos -= 23.9f;
				yPos -= 23.838f;
				break;

			case 6:
				xPos -= 108.83f;
				break;

			case 7:
				xPos -= 43.3f;
				break;

			case 8:
				xPos -= 25.8f;
				yPos -= 15.959f;
				break;

			case 9:
				xPos -= 86.7f;
				yPos -= 28.224f;
				break;

			case 10:
				xPos -= 16.35f;
				yPos -= 16.732f;
				break;

			case 11:
				xPos -= 163.99f;
				yPos -= 20.04f;
				break;

			case 12:
				xPos -= 31.1f;
				yPos += 2.01f;
				break;
			}
		}
	}
}
