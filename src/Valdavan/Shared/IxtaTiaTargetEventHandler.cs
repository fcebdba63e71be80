using System;

namespace Valdavan.Shared
{
    /// <summary>
    /// Delegate of target event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    delegate void IxtaTiaTargetEventHandler(Object sender, IxtaTiaTargetEventArgs e);
}
