/*
 * Opens the front gate the first time Edward enters this trigger, by disabling the gate's collider
 * and renderer; the Phase1Complete flag stops any later entry from acting.
 */
using UnityEngine;

public class TrigDoorActivate : MonoBehaviour
{
    public GameObject FrontGate;
    public bool Phase1Complete;

    // Use this for initialization
    private void Start()
    {
        // The gate is found by name once at start and must exist in the scene.
        FrontGate = GameObject.Find("FrontGate");
    }

    private void OnTriggerEnter(Collider target)
    {
        if (target.gameObject.name.Equals("Edward"))
        {
            if (!Phase1Complete)
            {
                FrontGate.GetComponent<BoxCollider>().enabled = false;
                FrontGate.GetComponent<MeshRenderer>().enabled = false;

                Phase1Complete = true;

            }
        }
    }
}
