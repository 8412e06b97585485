/*
 * Shows this crystal icon only while Edward holds at least CrystalNumber mana crystals; with 2
 * crystals, icons 1 and 2 show and icon 3 stays hidden.
 */
using UnityEngine;

public class ManaCrystalHideShow : MonoBehaviour
{
    public int CrystalNumber;

    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        if (Edward.Instance.ManaCrystal >= CrystalNumber)
        {
            GetComponent<GUITexture>().enabled = true;
        }
        else
        {
            GetComponent<GUITexture>().enabled = false;
        }
    }
}
