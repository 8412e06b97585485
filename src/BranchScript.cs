using UnityEngine;

/// <summary>
/// Flies toward Carrot at mySpeed units per frame, kept flat at 90 degrees X, and disappears after
/// MaxLifeTime seconds or on hitting Edward.
/// </summary>
public class BranchScript : MonoBehaviour {
	public GameObject Carrot;
	public float mySpeed = 1;
	public float LifeTime;
	public float MaxLifeTime = 5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 currentPos = this.transform.position;
		Vector3 targetPos = Carrot.transform.position;
		
		currentPos = targetPos - currentPos; // get difference vector
		
		currentPos = currentPos.normalized; // Normalize it (make its length 1.0)
		
		currentPos *= mySpeed; // scale by speed
		
		transform.position += currentPos;
		Vector3 rot = transform.rotation.eulerAngles ;
		// Rewriting only X and Z keeps the heading around Y while forcing the branch to lie flat.
		rot.x = 90.0f;
		rot.z = 0.0f;
		transform.rotation = Quaternion.Euler(rot);

		LifeTime += Time.deltaTime;
		if (LifeTime >= MaxLifeTime)
		{
			
			
			
			GameObject.Destroy(this.gameObject);
		}
	
	}
	void OnCollisionEnter(Collision col)
	{

		if (col.gameObject.name.Equals("Edward"))
		{
			// Damage is fixed at 10, unlike acorns, which take it from GuiManager.
			Edward health = col.gameObject.GetComponent<Edward>();	
			health.TakeDamage(10);
			GameObject.Destroy(this.gameObject);
			return;
		}
	}
}
