using UnityEngine;

public class EndGame : MonoBehaviour {
	public bool GameComplete = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Ends the game the first time the object named "Edward" enters; GameComplete blocks repeats.
	/// </summary>
	private void OnTriggerEnter(Collider target)
	{
		if(target.gameObject.name.Equals("Edward")) {
		if(GameComplete == false) {
			Debug.Log("yourwinner");
			
			
			GuiManager.Instance.MusicPlay = false;
			GuiManager.Instance.iMenuState = GuiManager.MENU_ENDGAME_A;
			GameComplete = true;
		}
		}
		
	}	
}
