using UnityEngine;

/// <summary>
/// The grill plate: HaveMeat is set when the plate is put on the grill, and the meat drops count
/// only after that.
/// </summary>
public class FindPetFood : MonoBehaviour
{
    public bool HaveMeat;
    public Collider tc;

    public bool hasPlate
    {
        get { return HaveMeat; }
    }

    public void ShowUseButton()
    {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, true);
    }
}
