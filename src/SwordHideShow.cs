/*
 * Shows the sword and activates its hitbox for 0.7 seconds after Z or Space is pressed, and hides
 * both when the timer runs out.
 */
using UnityEngine;

public class SwordHideShow : MonoBehaviour
{
    public float LifeTime = 0.0f;
    public GameObject SwordHitbox;

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space))
        {
            renderer.enabled = true;
            SwordHitbox.gameObject.SetActive(true);
            // Each new press restarts the timer, so repeated presses extend the visible window.
            LifeTime = 0.7f;
        }

        // The timer keeps decreasing below zero, and the hide branch runs every frame while it is
        // at or below zero.
        LifeTime -= Time.deltaTime;

        if (LifeTime <= 0)
        {
            renderer.enabled = false;
            SwordHitbox.gameObject.SetActive(false);
        }
    }
}
