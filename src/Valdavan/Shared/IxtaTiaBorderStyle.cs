using System.Windows.Forms;

namespace Valdavan.Shared
{
    /// <summary>
    /// Border styles for IxtaTiaControlPaint.DrawBorder. The 3-D members carry the Border3DStyle
    /// values, so they can be cast to it; the others are drawn with a plain pen.
    /// </summary>
    enum IxtaTiaBorderStyle
    {
        None = 0,
        Bump = Border3DStyle.Bump,
        Etched = Border3DStyle.Etched,
        Flat = Border3DStyle.Flat,
        Raised = Border3DStyle.Raised,
        RaisedInner = Border3DStyle.RaisedInner,
        RaisedOuter = Border3DStyle.RaisedOuter,
        Sunken = Border3DStyle.Sunken,
        SunkenInner = Border3DStyle.SunkenInner,
        SunkenOuter = Border3DStyle.SunkenOuter,
        /// <summary>
        /// The custom styles start above every Border3DStyle value.
        /// </summary>
        Dashed = 0x10000,
        Dotted,
        Solid
    }
}
