using UnityEngine;

public class RotateScript : MonoBehaviour {
	public float SpinSpeed;
	public float SpinSpeed2;
	public float SpinSpeed3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rotation is applied per frame without Time.deltaTime, so spin rate depends on frame
		// rate.
		transform.Rotate(SpinSpeed,SpinSpeed2,SpinSpeed3);
	}
}
