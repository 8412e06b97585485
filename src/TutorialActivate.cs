using UnityEngine;

public class TutorialActivate : MonoBehaviour 
{
	public bool TutorialActivated;
	public int TutorialNumber;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While respawn is set, the flag clears each frame so the tutorial can show again.
		if (GuiManager.Instance.respawn) 
		{
			TutorialActivated = false;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.name.Equals("Edward") && !TutorialActivated)
		{
			GuiManager.Instance.iMenuState = TutorialNumber;
			TutorialActivated = true;
		}
	}
}
