/*
 * Waits until Active is set, then picks random coordinates, moves there at height zero and spawns
 * one Acorn prefab, clearing Active so each activation gives a single spawn.
 */
using UnityEngine;

public class AcornScript : MonoBehaviour {
	public bool Active;
	public int CoordinatesHorizontal;
	public int CoordinatesVertical;
	public bool SpawnLocationChoice;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Active == true)
		{
			if (SpawnLocationChoice == false)
			{
				CoordinatesHorizontal = UnityEngine.Random.Range(-100, -175);
				CoordinatesVertical = UnityEngine.Random.Range(-100, -175);
				SpawnLocationChoice = true;
			}
			// This runs in the same frame as the choice above, because that block has just set the
			// flag.
			if(SpawnLocationChoice == true)
			{	
				transform.position = new Vector3 (CoordinatesHorizontal,0.0f,CoordinatesVertical);
				GameObject Acorn = Resources.Load("Acorn") as GameObject;
				Instantiate(Acorn,transform.position,transform.rotation);
				Active = false;
				SpawnLocationChoice = false;
			}
		}
	

}
}
