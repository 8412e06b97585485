/*
 * A spell effect object shown for 0.7 seconds after the X or E key is pressed, exposed as a static
 * Instance set in Awake.
 */
using UnityEngine;

public class SpellHideShow : MonoBehaviour
{
    private static SpellHideShow instance;
    public float LifeTime = 0.0f;

    public static SpellHideShow Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        // The last instance to wake replaces any earlier one.
        instance = this;
    }

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.E))
        {
            LifeTime = 0.7f;
        }

        LifeTime -= Time.deltaTime;

        if (LifeTime <= 0)
        {
            // Once inactive, Update stops, so this script cannot reactivate itself; another script
            // must call SetActive(true).
            gameObject.SetActive(false);
        }
    }
}
