/*
 * A sword hitbox that damages enemies it touches. The two path methods each move it mySpeed per
 * call toward one of the two target objects, go or cont. On entering an object tagged Enemy, it
 * spawns a spark and deals 10 damage, unless that enemy's SwordHitCooldown is still running.
 */
using UnityEngine;

public class Sword_Path : MonoBehaviour
{
    public GameObject go;
    public GameObject cont;
    public float Lifetime;
    public float mySpeed = 0.0001f;
    public Object Sword_Hitbox;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame

    private void Update()
    {
    }

    private void Sword_PathA()
    {
        Vector3 position = transform.position;
        Vector3 destination = go.transform.position;

        // A normalized direction times mySpeed gives a fixed step length per call, whatever the
        // distance.
        position = destination - position;
        position = position.normalized;
        position *= mySpeed;
        transform.position += position;
    }

    private void Sword_PathB()
    {
        Vector3 position = transform.position;
        Vector3 destination = cont.transform.position;

        position = destination - position;
        position = position.normalized;
        position *= mySpeed;
        transform.position += position;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Enemy"))
        {
            // The spark spawns on every contact, even while the enemy's cooldown blocks the
            // damage.
            Instantiate(Resources.Load("HitSpark"), transform.position, transform.rotation);
            Enemy enemy = col.gameObject.GetComponent<Enemy>();

            if(enemy.SwordHitCooldown <= 0)
            {
                enemy.takedamage(10);
                // A 0.6-second cooldown on the enemy keeps one swing from registering multiple
                // hits.
                enemy.SwordHitCooldown = 0.6f;
            }
        }
    }
}
