using UnityEngine;
/// <summary>
/// Follows the object named "Dancing_swords" at 1 unit per frame, stopping within 8 units.
/// </summary>
public class Dancing_Swords2 : MonoBehaviour {
	// Use this for initialization
	protected GameObject Target;
	protected float mySpeed = 1;
	
	void Start () {
		Target = GameObject.Find("Dancing_swords");
	}
	
	// Update is called once per frame
	void Update () {

		movetohero();
		
	}
	
	
	
	
	private void movetohero()
	{
		
		Vector3 currentPos = this.transform.position;
		Vector3 targetPos = Target.transform.position;
		
		// Stopping inside 8 units keeps the follower from overlapping or jittering on its leader.
		if ( Vector3.Distance(currentPos ,targetPos ) < 8.0f)
		{
			return;
			
		}
		currentPos = targetPos - currentPos; // get difference vector
		
		currentPos = currentPos.normalized; // Normalize it (make its length 1.0)
		
		currentPos *= mySpeed; // scale by speed
		
		this.transform.position += currentPos;
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag.Equals("Enemy"))
		{
			Enemy enemy =col.gameObject.GetComponent<Enemy>();
			enemy.takedamage(10);
		}
		
	}
}
