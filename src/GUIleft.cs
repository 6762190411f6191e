/*
 * Places this object's button texture at startup using the same four layout branches as GUIdown.
 * It hides the texture when DATA.optControlType is 1. With optSteerPos 1 it sits one button width
 * plus a gap to the left of GUIright's button; otherwise it takes the most negative x offset of
 * the cluster.
 */
using UnityEngine;

[System.Serializable]
public class GUIleft : MonoBehaviour
{
	public GUIleft() {
	}
	public virtual void Start()
	{
		// Disabling only hides the texture; the layout below still runs either way.
		if (DATA.optControlType == 1) gameObject.guiTexture.enabled = false;

		if (DATA.optSteerPos == 1) {
    		if (Screen.width > 500) {
    			gameObject.guiTexture.pixelInset = new Rect (0,0,Screen.width/8,Screen.width/8);
				Rect inset = gameObject.guiTexture.pixelInset;
				// For width 800: x = 800 - 2 * (10 + 100) = 580. The button spans 580 to 680,
				// which leaves a 10-pixel gap before GUIright's button at 690.
				inset.x = Screen.width - 2 * (Screen.width / 80 + Screen.width / 8);
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = Screen.width / 80;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				// 220 gives the same spacing as the wide formula only if the button is 100 pixels
				// wide, since its size is not changed on this branch.
				inset.x = Screen.width - 220;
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
				// For width 800 this gives x = -390, and GUIright's matching branch starts at
				// -290, exactly one 100-pixel width further right.
				inset.x = -Screen.width / 2 + 10;
				gameObject.guiTexture.pixelInset = inset;
				inset = gameObject.guiTexture.pixelInset;
				inset.y = -Screen.height / 2 + 10;
				gameObject.guiTexture.pixelInset = inset;
    		}
    		else {
				Rect inset = gameObject.guiTexture.pixelInset;
				inset.x = -Screen.width / 2 + 10;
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
