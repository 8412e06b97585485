/*
 * Exposes a static Instance property that returns the private static instance field.
 */
using UnityEngine;

public class VineWall : MonoBehaviour {
	private static VineWall instance;
	
	public static VineWall Instance 
	{	
		get 
		{
			return instance;
		}	
	}
}
