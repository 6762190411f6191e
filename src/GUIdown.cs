/*
 * Positions this object's button texture once, at startup, using one of four layouts. The layout
 * depends on DATA.optSteerPos and on whether the screen is wider than 500 pixels. GUIleft,
 * GUIright and GUIup use the same four branches, so the offsets in these files are meant to line
 * up with each other.
 */
using UnityEngine;

[System.Serializable]
public class GUIdown : MonoBehaviour
{ 	
	public GUIdown() {}
	public virtual void Start()
	{
		if (DATA.optSteerPos == 1) {
    		if (Screen.width > 500) {
    			// Integer division sets the size: an 800-pixel-wide screen gives a 100 by 100
    			// square, and Screen.width / 80 gives a 10-pixel offset in x and y.
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				// pixelInset hands back a Rect struct copy, so each coordinate is changed on the
				// copy and then written back.
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				// Narrow screens skip the resize, so the button keeps whatever inset size it
				// already had and only moves.
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = 10;
				gameObject.guiTexture.pixelInset = inset;
    		}
    	}
    	else {
    		if (Screen.width > 500) {
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				Rect inset = gameObject.guiTexture.pixelInset;
				// For width 800, x = 400 - 100 - 10 = 290, measured from the texture's transform
				// position. The half-height term moves the button down by half the screen before
				// adding 10.
				inset.x = Screen.width / 2 - Screen.width / 8 - 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = -Screen.height / 2 + 10;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = Screen.width / 2 - 110;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = -Screen.height / 2 + 10;
				gameObject.guiTexture.pixelInset = inset;
    		}
    	}
	}
	public virtual void Main ()
	{
	}
}
