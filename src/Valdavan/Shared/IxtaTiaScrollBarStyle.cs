using System;

namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the orientation used by the scroll bar.
    /// </summary>
    enum IxtaTiaScrollBarStyle
    {
        /// <summary>
        /// The scroll bar is oriented horizontally.
        /// </summary>
        Horizontal,
        /// <summary>
        /// The scroll bar is oriented vertically.
        /// </summary>
        Vertical
    } 

    /// <summary>
    /// Delegate of scroll.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    delegate void IxtaTiaScrollEventHandler(Object sender, IxtaTiaScrollEventArgs e);
}
