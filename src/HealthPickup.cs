/*
 * Pickups for the player, Edward, that expire after LifeTimeThreshold seconds. Mass pickups also
 * vanish when GuiManager signals a respawn. On contact with Edward, a mass pickup either heals him
 * or adds a mana crystal, each with a sound on his audio source. A non-mass pickup unlocks magic
 * instead. Every collection destroys the pickup.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
    public int HealthPickupAmount;
    public float LifeTime = 0.0f;
    public float LifeTimeThreshold;
    public bool IsHealth;
    public bool IsMassPickup;

    public AudioClip PickupSound;

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        // Age accumulates in seconds and is compared against LifeTimeThreshold below.
        LifeTime += Time.deltaTime;

        // Only mass pickups are cleared on respawn; the other kind waits out its lifetime.
        if (GuiManager.Instance.respawn)
        {
            if (IsMassPickup)
            {
                Destroy(gameObject);
            }
        }

        if (LifeTime >= LifeTimeThreshold)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Equals("Edward"))
        {
            if (IsMassPickup)
            {
                if (IsHealth)
                {
                    // Sets Edward's reaction flag and picks reaction 4 before the heal, so the
                    // heal goes through TakeDamage with this reaction already chosen.
                    Edward.Instance.OuchChosen = true;
                    Edward.Instance.ChosenOuch = 4;

                    //play sound
                    Edward.Instance.audio.clip = PickupSound;
                    Edward.Instance.audio.loop = false;
                    Edward.Instance.audio.Play();

                    // Healing is done by passing a negative amount to TakeDamage; an amount of 25
                    // is passed as -25.
                    Edward.Instance.TakeDamage(-HealthPickupAmount);
                    Destroy(gameObject);
                }

                if (!IsHealth)
                {
                    //play sound
                    Edward.Instance.audio.clip = PickupSound;
                    Edward.Instance.audio.loop = false;
                    Edward.Instance.audio.Play();

                    Edward.Instance.ManaCrystal += 1;
                    Destroy(gameObject);
                }
            }
            else
            {
                // Non-mass pickups ignore IsHealth and the amount and only turn magic on.
                Edward.Instance.MagicUnlocked = true;
                Destroy(gameObject);
            }
        }
    }
}
