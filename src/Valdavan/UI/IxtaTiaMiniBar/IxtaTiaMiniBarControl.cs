namespace Valdavan.UI.IxtaTiaMiniBar
{
    /// <summary>
    /// A button on an IxtaTiaMiniBar; the btn of ButtonClickEventHandler.
    /// </summary>
    internal class IxtaTiaMiniBarControl
    {
    }
}
