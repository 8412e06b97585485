using UnityEngine;

public class Weapon_Damage : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Only Enemy-tagged hits destroy the weapon; other collisions leave it.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		print ("collision");
		//check if it hits an enemy
		if(col.gameObject.tag.Equals("Enemy"))
		{
			Destroy(gameObject);
		}
	}
}
