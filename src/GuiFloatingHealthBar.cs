/*
 * Draws a health bar over this object's screen position while the menu state is gameplay. It
 * projects a point 1.2 units above the object, draws a black background bar, and overlays a red
 * fill whose width is the fraction Hp/HpMax.
 */
using UnityEngine;

public class GuiFloatingHealthBar : MonoBehaviour
{
    public float Hp;
	public float HpMax;
	private static Texture2D BlackTexture, RedTexture;
	
	private void OnGUI()
	{
        if (GuiManager.Instance.iMenuState != GuiManager.MENU_GAMEPLAY)
            return;

		const float widthFraction = 0.08f;
		// The bar is 8% of screen width by 0.8% of screen height. At 1920x1080 that is about 153.6
		// by 8.6 pixels.
		const float heightFraction = widthFraction * 0.1f;
		Vector3 vHeadOffset = new Vector3(0, 1.2f, 0);
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position + vHeadOffset);
		// WorldToScreenPoint measures y from the bottom of the screen and GUI measures it from the
		// top, so y is flipped.
		screenPoint.y = Screen.height - screenPoint.y;
		var barRect = new Rect(screenPoint.x - Screen.width * widthFraction / 2, screenPoint.y - Screen.height * heightFraction / 2, Screen.width * widthFraction, Screen.height * heightFraction);
		var healthRect = barRect;
		// The fraction is not clamped. Hp above HpMax draws past the background, and an HpMax of 0
		// makes the width infinite or NaN.
		healthRect.width = barRect.width * (Hp / HpMax);
		
		// The two textures are made on the first call and shared by every bar.
		if (BlackTexture == null)
		{
			BlackTexture = CreateTexture(Color.black);
			RedTexture = CreateTexture(Color.red);
		}
		GUI.DrawTexture(barRect, BlackTexture);
		GUI.DrawTexture(healthRect, RedTexture);
	}
	
	public static Texture2D CreateTexture(Color myColor) 
	{		
		// A 1x1 texture holding one pixel is enough, because DrawTexture stretches it into a solid
		// rectangle. Apply uploads the pixel.
		var myTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		myTexture.wrapMode = TextureWrapMode.Repeat;
		myTexture.SetPixel(0, 0, myColor);
		myTexture.Apply();
		return myTexture;
	}
}
