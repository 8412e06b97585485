using UnityEngine;

/// <summary>
/// Places the camera 40 above and 20 behind Edward each frame without smoothing; it finds Edward by
/// name every frame.
/// </summary>
public class Camera_TopDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 Position=GameObject.Find("Edward") .GetComponent<Transform>().position;
		Position.y=Position.y+40;
		Position.z=Position.z-20;
		transform.position=Position;
	
	}
}
