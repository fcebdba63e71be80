using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaMiniBar
{
    /// <summary>
    /// A small floating bar of IxtaTiaMiniBarControl buttons; the sender of ButtonClickEventHandler.
    /// </summary>
    internal class IxtaTiaMiniBar : Control
    {
    }
}
