/*
 * Places this object's button texture at startup using the same four branches as GUIdown. It
 * shares GUIdown's x position in every branch and is stacked above it in y. On wider screens it is
 * resized to a square one eighth of the screen width; narrower screens keep the current size.
 */
using UnityEngine;

[System.Serializable]
public class GUIup : MonoBehaviour
{ 	
	public GUIup() {
	}
	public virtual void Start()
	{
		if (DATA.optSteerPos == 1) {
    		if (Screen.width > 500) {
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				// For width 800, y = 100 + 10 = 110, so it starts exactly where GUIdown's button,
				// at y 10 with height 100, ends.
				inset.y = Screen.width / 8 + Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				// 110 matches the wide layout only if the button keeps a 100-pixel height.
				inset.y = 110;
				gameObject.guiTexture.pixelInset = inset;
    		}
    	}
    	else {
    		if (Screen.width > 500) {
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = Screen.width / 2 - Screen.width / 8 - 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				// For width 800 this is -h/2 + 120. GUIdown's button spans -h/2 + 10 to -h/2 +
				// 110, so a 10-pixel gap separates the two buttons.
				inset.y = -Screen.height / 2 + 20 + Screen.width / 8;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = Screen.width / 2 - 110;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				// Starts exactly at GUIdown's narrow-screen y plus 100, so the two buttons touch
				// if each is 100 pixels tall.
				inset.y = -Screen.height / 2 + 110;
				gameObject.guiTexture.pixelInset = inset;
    		}
    	}
	}
	public virtual void Main ()
	{
	}
}
