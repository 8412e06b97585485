/*
 * Moves the object one unit per frame with WASD, turns it to face that direction, and deals 10
 * damage to any Enemy-tagged object it collides with.
 */
using UnityEngine;

public class Dancing_Swords : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Steps are not scaled by Time.deltaTime, so speed follows the frame rate; with several
		// keys held, the last matching key sets the facing.
		if (Input.GetKey (KeyCode.W)) {
			Vector3 Position = this.transform.position;
			transform.localRotation=Quaternion.Euler(new Vector3(0f,0f,0f));
			Position.z=Position.z+1;
			this.transform.position=Position;
			
			
			
			
		}
		if (Input.GetKey (KeyCode.S)){
			Vector3 Position = this.transform.position;
			Position.z=Position.z-1;
			this.transform.position=Position;
			transform.localRotation=Quaternion.Euler(new Vector3(0f,180f,0f));
		}
		if (Input.GetKey (KeyCode.D)){
			Vector3 Position = this.transform.position;
			Position.x=Position.x+1;
			this.transform.position=Position;
			transform.localRotation=Quaternion.Euler(new Vector3(0f,90f,0f));
		}
		if (Input.GetKey (KeyCode.A)){
			Vector3 Position = this.transform.position;
			Position.x=Position.x-1;
			this.transform.position=Position;
			transform.localRotation=Quaternion.Euler(new Vector3(0f,270f,0f));
		}
	
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag.Equals("Enemy"))
		{
			// Any object tagged Enemy must carry an Enemy component for this call to work.
			Enemy enemy =col.gameObject.GetComponent<Enemy>();
			enemy.takedamage(10);
		}

	}
}
