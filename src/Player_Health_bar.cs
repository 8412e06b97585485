/*
 * Draws two IMGUI boxes for health and charge, each labelled "current/max", with widths scaled to
 * half the screen width. Each frame, Update calls the adjust methods with zero to clamp the values
 * and recompute the lengths.
 */
using UnityEngine;

public class Player_Health_bar : MonoBehaviour
{
    public float ChargeBarLength;
    public float HealthBarLength;
    public int MaxHealth = 100;
    public int CurrentHealth = 100;
    public int FullCharge = 100;
    public int CurrentCharge = 100;


    // Use this for initialization
    private void Start()
    {
        HealthBarLength = Screen.width/2;
        ChargeBarLength = Screen.width/2;
    }

    // Update is called once per frame
    private void Update()
    {
        // A zero adjustment still clamps the value and recomputes the bar length, so bars follow
        // screen-size changes and outside edits to the public values.
        AdjustCurrentHealth(0);
        AdjustCurrentCharge(0);
    }

    private void OnGUI()
    {
        // Health sits at y 100 and charge directly below at y 120, each 20 pixels tall.
        GUI.Box(new Rect(0, 100, HealthBarLength, 20), CurrentHealth + "/" + MaxHealth);
        GUI.Box(new Rect(0, 120, ChargeBarLength, 20), CurrentCharge + "/" + FullCharge);
    }

    public void AdjustCurrentHealth(int adj)
    {
        CurrentHealth += adj;
        if (CurrentHealth < 0)
        {
            CurrentHealth = 0;
        }
        if (CurrentHealth > MaxHealth)
        {
            CurrentHealth = MaxHealth;
        }

        // Screen.width/2 is integer division, then scaled by the clamped fraction; an 800-pixel
        // screen at 50/100 health gives a 200-pixel bar.
        HealthBarLength = (Screen.width/2)*((float) CurrentHealth/MaxHealth);
    }

    public void AdjustCurrentCharge(int adj)
    {
        CurrentCharge += adj;
        if (CurrentCharge < 0)
        {
            CurrentCharge = 0;
        }
        if (CurrentCharge > FullCharge)
        {
            CurrentCharge = FullCharge;
        }

        ChargeBarLength = (Screen.width/2)*((float) CurrentCharge/FullCharge);
    }
}
