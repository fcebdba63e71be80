 

/*
 * Declares a callback whose only argument is the IxtaTiaAngleButton sender.
 */
namespace Valdavan.UI.IxtaTiaUIControls
{
    internal delegate void AngleChangedEventHandler(IxtaTiaAngleButton sender);
}
