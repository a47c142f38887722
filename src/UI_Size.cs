using UnityEngine;

public class UI_Size : MonoBehaviour {

	float screenWidth;

	void Awake () {
		// Sizes are set for a 1920 wide screen: 1280 wide divides them by 1.5, 2560 wide by 0.75.
		screenWidth = 1920f/Screen.width;
		guiTexture.pixelInset = new Rect ((((transform.guiTexture.pixelInset.x)/(screenWidth))),(((transform.guiTexture.pixelInset.y)/(screenWidth))),((transform.guiTexture.pixelInset.width)/(screenWidth)),((transform.guiTexture.pixelInset.height)/(screenWidth)));
	}
	
}
