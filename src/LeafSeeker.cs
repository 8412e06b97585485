/*
 * A homing leaf projectile that moves toward Edward every frame until it hits him or runs out of
 * time. Start pulls its damage and speed from GuiManager, overriding the field defaults. On
 * collision with Edward it deals that damage and removes itself; otherwise it is destroyed after
 * MaxLifeTime seconds.
 */
using UnityEngine;

public class LeafSeeker : MonoBehaviour
{
    public float LifeTime = 0f;
    public float mySpeed = 0.3f;
    public float MaxLifeTime = 5f;
    public GameObject Target;
    public int LeafDamage = 10;

    // Use this for initialization
    private void Start()
    {
        Target = GameObject.Find("Edward");
        LeafDamage = GuiManager.Instance.LeafDamageAlter;
        mySpeed = GuiManager.Instance.LeafSpeed;
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 position = transform.position;
        Vector3 destination = Target.transform.position;

        // The step is the direction to the target scaled to mySpeed per frame rather than per
        // second; at 0.3 and 60 frames per second the leaf covers about 18 units a second.
        position = destination - position;
        position = position.normalized;
        position *= mySpeed;
        transform.position += position;

        LifeTime += Time.deltaTime;

        if (LifeTime >= MaxLifeTime)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name.Equals("Edward"))
        {
            print("hit connected");
            Edward.Instance.TakeDamage(LeafDamage);
            Destroy(gameObject); //destroy leaf
        }
    }
}
