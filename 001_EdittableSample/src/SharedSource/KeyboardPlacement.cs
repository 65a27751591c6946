/*
 * Chooses between the keyboard inside the control and a separately opened keyboard window.
 */
namespace Common
{
    public enum KeyboardPlacement
    {
        StandAlone = 0,
        ShowFromInside = 1,
    }
}
