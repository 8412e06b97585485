/*
 * Keeps a boss health value between zero and MaxHealth and draws it as a box whose width follows
 * the fraction left.
 */
using UnityEngine;
public class Boss_Health_bar : MonoBehaviour {

	public float HealthBarLength;
	public int MaxHealth = 250;
	public int CurrentHealth = 250;

	// Use this for initialization
	void Start () {
		HealthBarLength = Screen.width / 2;
	}

	// Update is called once per frame
	void Update () {
		// Adjusting by zero each frame clamps changes made by takedamage and refreshes the bar.
		AdjustCurrentHealth(0);
	}
	void OnGUI()
	{

		GUI.Box(new Rect(600,100,HealthBarLength,20), "" + CurrentHealth + "/" + MaxHealth);
	}
	public void AdjustCurrentHealth(int adj)
	{
		CurrentHealth += adj;
		if (CurrentHealth < 0)
		{
			CurrentHealth = 0;
		}
		if (CurrentHealth > MaxHealth)
		{
			CurrentHealth = MaxHealth;
		}
			// The float cast avoids integer division: on a 1200-pixel screen, 125 of 250 gives 600
			// times 0.5, or 300.
			HealthBarLength = Screen.width / 2 * (CurrentHealth / (float) MaxHealth);

	}
	public void takedamage(int damage)
	{

	CurrentHealth -= damage;

	
}
}
