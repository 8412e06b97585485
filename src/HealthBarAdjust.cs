/*
 * Sizes one of several UI bars from a game value each frame, by setting the width of this object's
 * GUITexture inset to maxSize times a fraction. WhichBar picks the source: 0 is the player's
 * health, and 1 to 3 read the GargoyleLord component. Bar 1 shows barrier crystals, bar 2 shields
 * and bar 3 health. Bars 1 to 3 look the boss up by name every frame, and they switch themselves
 * off once GuiManager reports the event finished.
 */
using UnityEngine;

public class HealthBarAdjust : MonoBehaviour
{
    public float CurrentHealthposition;
    public GameObject Boss;
    public float maxSize;
    public int WhichBar;

    private void Awake()
    {
        // Keeps the bar alive across scene loads, so it persists with the singletons it reads.
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        float percentValue;

        

        if (WhichBar == 0)
        {
            // The player's health as a fraction of their maximum; with maxSize 200 and health at
            // half, the width is 100.
            percentValue = Edward.Instance.Health/Edward.Instance.HealthMax; // health percent change

            CurrentHealthposition = percentValue*maxSize;

            guiTexture.pixelInset = new Rect(0, 0, CurrentHealthposition, 0);
        }
        

       
        if (WhichBar == 1)
        {
            // The boss is found by name every frame, so a GargoyleLord object must be in the scene
            // whenever bars 1 to 3 are active.
            Boss = GameObject.Find("GargoyleLord");
            GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();

            // Crystals are measured against a fixed count of 8; 4 crystals with maxSize 200 give a
            // width of 100.
            percentValue = (BossScript.BarrierCrystals) / 8f;
            CurrentHealthposition = maxSize*percentValue;

            guiTexture.pixelInset = new Rect(0, 0, CurrentHealthposition, 0);

            // Once the boss event ends, the bar deactivates itself, which also stops this Update
            // from running.
            if(GuiManager.Instance.EventFinished)
            {
                gameObject.SetActive(false);
            }
        }

        if (WhichBar == 2)
        {
            Boss = GameObject.Find("GargoyleLord");
            GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();

            percentValue = (BossScript.SheildPoints)/(BossScript.MaxSheildPoints);
            CurrentHealthposition = maxSize*percentValue;

            guiTexture.pixelInset = new Rect(0, 0, CurrentHealthposition, 0);

            if (GuiManager.Instance.EventFinished)
            {
                gameObject.SetActive(false);
            }
        }

        if (WhichBar == 3)
        {
            Boss = GameObject.Find("GargoyleLord");
            GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();

            // Boss health is measured against a fixed 150, so 75 health fills half the bar.
            percentValue = BossScript.Health / 150f;
            CurrentHealthposition = maxSize*percentValue;

            guiTexture.pixelInset = new Rect(0, 0, CurrentHealthposition, 0);

            if (GuiManager.Instance.EventFinished)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
