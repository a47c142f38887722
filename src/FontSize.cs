using UnityEngine;

public class FontSize : MonoBehaviour 
{
	int coinForFireUpdate;
	int screenWidth;
	int fontSizeI;
	float fontSizeF;
	float health;
	GUIText textFU;

	void Awake()
	{
		textFU = transform.guiText;
	}

	void Start () 
	{
		// Integer division: any width above 960 gives a divisor of 1, so only narrower screens
		// shrink the font, e.g. 640 wide divides it by 3.
		screenWidth = 1920 / Screen.width;
		if(screenWidth < 1)
		{
			screenWidth = 1;
		}
		fontSizeF = textFU.fontSize;
		fontSizeF /= screenWidth;
		fontSizeF = Mathf.Round (fontSizeF);
		fontSizeI = (int)fontSizeF;
		textFU.fontSize = fontSizeI;
	}
}
