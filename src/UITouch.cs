/*
 * Gives legacy GUITexture and GUIText elements button behaviour from touch input. Each frame it
 * hit-tests every touch against the element's texture and text. On Began it shows pressed feedback
 * (texture swap, tint, click sound) and records the start point. Moving past comfortZone cancels
 * the press and restores the look. Ended or Canceled also restores it and, if the press survived,
 * sets touched. This class never sets touched back to false.
 */
using UnityEngine;

public class UITouch : MonoBehaviour 
{	
	public float comfortZone = 30.0f;
	/// <summary>
	/// began is shared by the texture and text branches, so a press on either one keeps the element
	/// armed.
	/// </summary>
	public bool began;
	public bool sounded;
	public bool textured;
	public bool touched;
	public bool colored;
	public AudioClip click;
	public Color colorBegan;
	public Texture2D texture;
	private Color colorStart;
	private Color textColorStart;
	private Texture startTexture;
	private Vector2 startPos;
	
	/// <summary>
	/// The original colours and texture are saved only when that feedback is turned on, because
	/// nothing else needs them for restoring. A button may have a GUITexture, a GUIText or both.
	/// </summary>
	void Start () 
	{
		if (colored && guiTexture != null) 
		{
			colorStart = transform.guiTexture.color;
		}
		
		if (colored && guiText != null) 
		{
			textColorStart = transform.guiText.color;
		}
		
		if (textured) 
		{
			startTexture = transform.guiTexture.texture;			
		}
	}
	
	void Update () 
	{
		// With no touches this frame nothing changes, so pressed feedback stays until a touch
		// reports Moved, Ended or Canceled.
		if (Input.touches.Length <= 0) {
			return;
        } 
        else 
        {
	        Touch t = Input.touches[0];
			int i;
        
            // Every active touch is checked, not just the first, so a press by a second finger is
            // still seen.
            for (i = 0; i < Input.touchCount; ++i) 
            {
				if (guiTexture != null && guiTexture.HitTest(Input.GetTouch(i).position)) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began) 
					{
						if (textured) 
						{
							// Texture swap and tint are applied only when their flags are set,
							// which matches the originals that Start saved.
							transform.guiTexture.texture = texture;
						}	
						
						if (colored) 
						{
							transform.guiTexture.color = colorBegan;		
						}	
						
						if (sounded) 
						{
							AudioSource.PlayClipAtPoint(click, transform.position);						
						}
				
						began = true;						
						startPos = new Vector2(t.position.x, t.position.y);
					}
                               
					if (Input.GetTouch(i).phase == TouchPhase.Moved) 
					{
						// Example with comfortZone 30: a start at (200,50) and a position of
						// (225,85) gives a y change of 35 > 30, so the press is cancelled and the
						// look restored.
						if (Mathf.Abs(t.position.x - startPos.x) > comfortZone || Mathf.Abs(t.position.y - startPos.y) > comfortZone) 
						{	
							if (textured) 
							{
								transform.guiTexture.texture = startTexture;							
							}	
							
							began = false;
							
							if (colored) 
							{
								transform.guiTexture.color = colorStart;							
							}	
						}
					}
				
					// Canceled is handled like Ended, so feedback is restored even when the system
					// drops the touch.
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) 
					{	
						if (colored) 
						{
							transform.guiTexture.color = colorStart;							
						}	
						
						if (textured) 
						{
							transform.guiTexture.texture = startTexture;				
						}
						
						// touched becomes true only if began survived, meaning the press started
						// here and was not dragged beyond the comfort zone.
						if (began) {
							touched = true;
						}
				
						began = false;
					}
				}
				
				if (guiText != null && guiText.HitTest(Input.GetTouch(i).position)) 
				{
					// The text branch tints only the GUIText and does not swap textures; it
					// restores textColorStart rather than colorStart.
					if (Input.GetTouch(i).phase == TouchPhase.Began) 
					{	
						if (colored) 
						{
							transform.guiText.color = colorBegan;		
						}	
						
						if (sounded) 
						{
							AudioSource.PlayClipAtPoint(click, transform.position);						
						}
				
						startPos = new Vector2(t.position.x, t.position.y);
						began = true;	
					}
					
					if (Input.GetTouch(i).phase == TouchPhase.Moved) 
					{
						if (Mathf.Abs(t.position.x - startPos.x) > comfortZone || Mathf.Abs(t.position.y - startPos.y) > comfortZone) 
						{	
							began = false;
							
							if (colored) 
							{
								transform.guiText.color = textColorStart;	
							}	
							
							began = false;
						}
					}
				
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) 
					{	
						if (colored) 
						{
							transform.guiText.color = textColorStart;							
						}	
					
						if (began) {
							touched = true;
						}
				
						began = false;
					}
				}
			}	
		}
	}
}
