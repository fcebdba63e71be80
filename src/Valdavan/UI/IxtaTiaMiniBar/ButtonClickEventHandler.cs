 

/*
 * Declares a callback taking an IxtaTiaMiniBar sender and an IxtaTiaMiniBarControl.
 */
namespace Valdavan.UI.IxtaTiaMiniBar
{
    internal delegate void ButtonClickEventHandler(IxtaTiaMiniBar sender, IxtaTiaMiniBarControl btn);
}
