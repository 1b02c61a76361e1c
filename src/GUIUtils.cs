using UnityEngine;

public class GUIUtils
{
	// the screen that the pages' insets are laid out for
	const float layoutWidth = 800, layoutHeight = 480;

	public static GUITexture FindAndFit (string name)
	{
		GUITexture texture = GameObject.Find (name).GetComponent<GUITexture> ();
		Rect inset = texture.pixelInset;
		// At 1280 by 720, scales 1.6 and 1.5 turn an 80 by 48 inset into 128 by 72.
		float scaleX = Screen.width / layoutWidth, scaleY = Screen.height / layoutHeight;
		texture.pixelInset = new Rect (inset.x * scaleX, inset.y * scaleY, inset.width * scaleX, inset.height * scaleY);
		return texture;
	}
}
