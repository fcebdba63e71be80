/*
 * Exposes a single static silver-and-white large-checkerboard HatchBrush through CheckerBrush,
 * created once and shared by every caller.
 */
#region Using Directives
using System.Drawing;
using System.Drawing.Drawing2D;
#endregion
namespace Valdavan.UI.IxtaTiaUIControls.Colors {
    abstract class IxtaTiaColorUtility {
        public static HatchBrush CheckerBrush { get { return IxtaTiaColorUtility._hbrs; } }
        protected IxtaTiaColorUtility() { }

        private static HatchBrush _hbrs = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White);
    }
}
