/*
 * When an object tagged GarGar enters this trigger, its GargoyleGaurd is given this object's move
 * count, direction and turning settings.
 */
using UnityEngine;

public class TurnChanger : MonoBehaviour 
{
	public bool DoesChangeStayTime;
	public float StayTimeThresholdChange = 2; 
	public int MoveCountChange;
	public bool ClockWiseChange;
	public bool DoesTurnChange;
	public bool FlipTurnChange;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnTriggerEnter(Collider target)
	{
			if (target.gameObject.tag.Equals ("GarGar"))
			{
			GargoyleGaurd guard = target.gameObject.GetComponent<GargoyleGaurd>();
			guard.MoveCountRequired = MoveCountChange;
			guard.ClockWise = ClockWiseChange;
			guard.Doesturn = DoesTurnChange;
			guard.FlipTurn = FlipTurnChange;
				// The stay time is copied only when enabled, so otherwise the guard keeps its own
				// value.
				if(DoesChangeStayTime)
				{
			guard.StayTimeThreshold = StayTimeThresholdChange;
				}
			}
	}
}
