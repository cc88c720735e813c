public enum ButtonType
{
    UseButton,
    PickupButton
}
