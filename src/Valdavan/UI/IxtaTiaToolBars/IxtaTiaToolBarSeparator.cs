using System.Drawing;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Trennstrich zwischen zwei Gruppen von Buttons
    /// </summary>
    public class IxtaTiaToolBarSeparator : IxtaTiaToolBarControl {
        public IxtaTiaToolBarSeparator() {
        }
        /// <summary>
        /// Like the button frame, the line is drawn in bar coordinates, so it turns with a vertical
        /// toolbar.
        /// </summary>
        public override void Draw(Graphics gr, IxtaTiaToolBarRenderer rend,
            ButtonState state, Rectangle rct) {
            rend.SwapXYTransform(gr);
            rend.DrawToolBarSeparator(gr, state, _rct);
            rend.SwapXYTransform(gr);
        }
        public override int ControlWidth {
            get { return 7; }
        }
    }
}
