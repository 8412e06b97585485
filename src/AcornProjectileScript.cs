/*
 * Removes the projectile once LifeTime reaches MaxLifeTime, and on hitting the object named Edward
 * deals damage read from GuiManager at start and leaves an explosion effect.
 */
using UnityEngine;

public class AcornProjectileScript : MonoBehaviour {
	public float LifeTime;
	public int AcornDamage = 10;
	public float MaxLifeTime = 15.0f;
	// Use this for initialization
	void Start () {
		AcornDamage = GuiManager.Instance.AphidDamageAlter;
		MaxLifeTime = GuiManager.Instance.AcornLifeTime;
	
	}
	
	// Update is called once per frame
	void Update () {
		LifeTime += Time.deltaTime;
		if(LifeTime >= MaxLifeTime)
		{
			GameObject.Destroy(this.gameObject);
		}
	
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name.Equals("Edward"))
		{
		
			// Destroy takes effect at the end of the frame, so the damage and explosion below
			// still run.
			GameObject.Destroy(this.gameObject);
			Edward.Instance.TakeDamage(AcornDamage);
			Instantiate(Resources.Load("AcornExplosion"), transform.position, transform.rotation);


			
		}
		
	}
}
