/*
 * At start, swaps in the given material when the PlayerPrefs flag named after this object is 1.
 */
using UnityEngine;

public class UI_Medal : MonoBehaviour 
{
	public Material material;

	void Start () 
	{
		if(PlayerPrefs.GetInt (transform.name) == 1)
		{
			transform.GetComponent<MeshRenderer> ().material = material;
		}
	}
}
