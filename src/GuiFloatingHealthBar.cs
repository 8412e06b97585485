using UnityEngine;

/// <summary>
/// Draws a bar above the object sized relative to the screen: 8% of width by 0.8% of height.
/// </summary>
public class GuiFloatingHealthBar : MonoBehaviour
{
    public float Hp;
	public float HpMax;
	private static Texture2D BlackTexture, RedTexture;
	
	private void OnGUI()
	{
        // Drawn only when no menu is open.
        if (GuiManager.Instance.iMenuState != GuiManager.MENU_GAMEPLAY)
            return;

		const float iWdtBf = 0.08f;
		const float iHgtPc = iWdtBf * 0.1f;
		Vector3 vHeadOffset = new Vector3(0, 1.2f, 0);
		Vector3 vWtp = Camera.main.WorldToScreenPoint(transform.position + vHeadOffset);
		// WorldToScreenPoint has its origin at the bottom left while GUI uses the top left, so y
		// is flipped.
		vWtp.y = Screen.height - vWtp.y;
		var iLtp = new Rect(vWtp.x - Screen.width * iWdtBf / 2, vWtp.y - Screen.height * iHgtPc / 2, Screen.width * iWdtBf, Screen.height * iHgtPc);
		var iLtpHp = iLtp;
		// Filled width scales by Hp / HpMax; for example 30 of 150 fills one fifth.
		iLtpHp.width = iLtp.width * (Hp / HpMax);
		
		// The two textures are made on the first call and shared by every bar.
		if (BlackTexture == null)
		{
			BlackTexture = CreateTexture(Color.black);
			RedTexture = CreateTexture(Color.red);
		}
		GUI.DrawTexture(iLtp, BlackTexture);
		GUI.DrawTexture(iLtpHp, RedTexture);
	}
	
	public static Texture2D CreateTexture(Color myColor) 
	{		
		var myTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		myTexture.wrapMode = TextureWrapMode.Repeat;
		myTexture.SetPixel(0, 0, myColor);
		myTexture.Apply();
		return myTexture;
	}
}
