 

/*
 * Declares a callback whose only argument is the IxtaTiaValueScrollBar sender; it is separate from
 * the Windows Forms type of the same name.
 */
namespace Valdavan.UI.IxtaTiaUIControls
{
    internal delegate void ScrollEventHandler(IxtaTiaValueScrollBar sender);
}
