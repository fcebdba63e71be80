using System;

namespace Valdavan.Shared
{
    /// <summary>
    /// Arguments of IxtaTiaTargetEventHandler; the event carries no data of its own.
    /// </summary>
    class IxtaTiaTargetEventArgs : EventArgs
    {
    }
}
