/*
 * Places this object's button texture at startup using the same four layout branches as GUIdown,
 * and hides it when DATA.optControlType is 1. With optSteerPos 1 it takes the rightmost slot, with
 * GUIleft's button one width plus a gap to its left. Otherwise it sits one button width to the
 * right of GUIleft's button.
 */
using UnityEngine;

[System.Serializable]
public class GUIright : MonoBehaviour
{
	public GUIright() {
	}
	public virtual void Start()
	{
		// The texture is only hidden; the inset below is still computed.
		if (DATA.optControlType == 1) gameObject.guiTexture.enabled = false;
		if (DATA.optSteerPos == 1) {
    		if (Screen.width > 500) {
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				Rect inset = gameObject.guiTexture.pixelInset;
				// For width 800: x = 800 - 10 - 100 = 690, so the right edge is at 790, 10 pixels
				// inside the screen width.
				inset.x = Screen.width - Screen.width / 80 - Screen.width / 8;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				// 110 is a 100-pixel button plus a 10-pixel margin, which holds only if the
				// existing inset width is 100.
				inset.x = Screen.width - 110;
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
				// For width 800: x = -400 + 100 + 10 = -290, which is where GUIleft's button,
				// starting at -390, ends.
				inset.x = -Screen.width / 2 + Screen.width / 8 + 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = -Screen.height / 2 + 10;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = -Screen.width / 2 + 110;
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
