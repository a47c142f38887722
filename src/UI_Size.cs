using UnityEngine;

public class UI_Size : MonoBehaviour {

	int screenWidth;

	void Awake () {
		// Integer division: 1920 / 1280 gives 1, and any width above 1920 gives 0, which turns the
		// later divisions into divide-by-zero.
		screenWidth = 1920/Screen.width;
		guiTexture.pixelInset = new Rect ((((transform.guiTexture.pixelInset.x)/(screenWidth))),(((transform.guiTexture.pixelInset.y)/(screenWidth))),((transform.guiTexture.pixelInset.width)/(screenWidth)),((transform.guiTexture.pixelInset.height)/(screenWidth)));
	}
	
}
