/*
 * Flags for what a change triggers; Refresh and Restart can be combined.
 */
using System;
 

namespace Valdavan.UI.IxtaTiaCanvas
{
    [Flags()]
    enum IxtaTiaChangeActionStyle
    {
        None = 0,
        Refresh = 1,
        Restart = 2
    }
}
