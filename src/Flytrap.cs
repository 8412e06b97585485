/*
 * An Enemy with 50 health that reports each death to FourPillarsEvent and snaps toward the ground
 * on each RunUpdate. A downward Ground hit farther than 1.5 units lowers it by distance minus 3,
 * so a hit at 4 units drops it 1.
 */
using UnityEngine;

public class Flytrap : Enemy {
	// Use this for initialization
	void Start () {
	Health = 50f;
		RunStart();
	}
	
	public override void Death()
	{
		FourPillarsEvent.Instance.FlyTrapKills++;
		base.Death();
	}
	// Update is called once per frame
	 protected override void RunUpdate()
	{
		Touchground();
		base.RunUpdate();
	}
	
	  private void Touchground(){
    	Vector3 vDown = -Vector3.up;
        Ray r = new Ray(this.transform.position + Vector3.up, vDown);
		float fDist = 1.5f;
		
		RaycastHit infoHit = new RaycastHit();
        if (Physics.Raycast(r, out infoHit)&&infoHit.collider.gameObject.tag.Equals("Ground"))
        {
			if(infoHit.distance>fDist){
					transform.localPosition-= new Vector3(0, infoHit.distance - 3f, 0);
        			}
		}
	}
}
