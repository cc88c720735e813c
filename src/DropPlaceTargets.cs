/*
 * Turns a decoration's glow object on or off by the decoration's name; Deco1 to Deco6 map to glow1
 * to glow6, and any other name changes nothing.
 */
using UnityEngine;

public class DropPlaceTargets : MonoBehaviour
{
    public GameObject glow1;
    public GameObject glow2;
    public GameObject glow3;
    public GameObject glow4;
    public GameObject glow5;
    public GameObject glow6;

    /// <summary>
    /// DropTask calls this with false when a decoration is placed.
    /// </summary>
    public void ActivateGlow(string glow , bool val)
    {
        switch (glow)
        {
            case "Deco1":
                glow1.SetActive(val);
               break;
            case "Deco2":
                glow2.SetActive(val);
                break;
            case "Deco3":
                glow3.SetActive(val);
                break;
            case "Deco4":
                glow4.SetActive(val);
                break;
            case "Deco5":
                glow5.SetActive(val);
                break;
            case "Deco6":
                glow6.SetActive(val);
                break;
        }
    }
}
