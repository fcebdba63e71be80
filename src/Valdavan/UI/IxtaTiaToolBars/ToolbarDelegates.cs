 
/*
 * Declares toolbar callbacks. The button and trackbar ones pass the toolbar first, then the item,
 * and the toggle and trackbar ones add its new value.
 */
using System.Collections;

namespace Valdavan.UI.IxtaTiaToolBars
{
    public delegate void ButtonClickEH(IxtaTiaToolBar sender, IxtaTiaToolBarButtonBase btn);

    public delegate void ToggleChangingEH(IxtaTiaToolBar sender, IxtaTiaToolBarButton btn, bool newvalue);
    public delegate void TrackBarScrollEH(IxtaTiaToolBar sender, IxtaTiaToolBarTrackBar trk, int newval);

    public delegate void ToolBarConfigurationEH(ToolBarConfigurationInfoCollection coll);

    /// <summary>
    /// The toolbars arrive in an untyped Hashtable, so keys and values must be cast.
    /// </summary>
    public delegate void ToolBarListEH(Hashtable toolbars);

}
