using UnityEngine;

/// <summary>
/// Drifts toward the boss while it is in state 1 and is removed on respawn, in boss states 2 or 3,
/// or on touching the boss.
/// </summary>
public class FeedBarrier : MonoBehaviour {
	public  GameObject Boss;
	public float mySpeed;
	
	
	// Use this for initialization
	void Start () {
		Boss = GameObject.Find("GargoyleLord");

	
	}
	
	// Update is called once per frame
	void Update () {
		if (GuiManager.Instance.respawn == true)
		{
			Destroy(gameObject);
		}
		GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();
		if (BossScript.BossState ==1)
		{
			Vector3 currentPos = this.transform.position;
			Vector3 targetPos = Boss.transform.position;
			
			currentPos = targetPos - currentPos; // get difference vector
			
			// Step length is mySpeed per frame, not per second.
			currentPos = currentPos.normalized * mySpeed; // Normalize it (make its length 1.0) and then scale by speed
			
			this.transform.position += currentPos;

		}
		if (BossScript.BossState == 2 || BossScript.BossState == 3)
		{
				Destroy(gameObject); 		}





	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name.Equals("GargoyleLord")) 
		{
			Destroy(gameObject);
		}
	}

}
