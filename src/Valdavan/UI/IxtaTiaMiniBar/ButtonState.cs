 

namespace Valdavan.UI.IxtaTiaMiniBar
{
    /// <summary>
    /// This is separate from Valdavan.UI.ButtonState: its values run 0 to 2 and are not bit flags.
    /// </summary>
    internal enum ButtonState
    {
        normal,
        hot,
        pressed
    }
}
