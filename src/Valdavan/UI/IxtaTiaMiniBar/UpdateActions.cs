 

namespace Valdavan.UI.IxtaTiaMiniBar
{
    /// <summary>
    /// Values run 0 to 2, unlike the bit values in Valdavan.UI.UpdateActions, so they must not be
    /// combined.
    /// </summary>
    internal enum UpdateActions
    { 
      mousedown,
      mousemove,
      mouseup
    }
}
