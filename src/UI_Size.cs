using UnityEngine;

public class UI_Size : MonoBehaviour {

	float screenScale;

	void Awake () {
		// Sizes are set for a 1920 wide screen: 1280 wide divides them by 1.5, 2560 wide by 0.75.
		screenScale = 1920f/Screen.width;
		guiTexture.pixelInset = new Rect (transform.guiTexture.pixelInset.x/screenScale, transform.guiTexture.pixelInset.y/screenScale, transform.guiTexture.pixelInset.width/screenScale, transform.guiTexture.pixelInset.height/screenScale);
	}
	
}
