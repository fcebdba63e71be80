using System.Drawing;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Button mit Pfeil, der beim Klicken die Untereinträge seines MenuInvoke aufklappt
    /// </summary>
    public class IxtaTiaToolBarDropDownButton : IxtaTiaToolBarButtonBase {
        public IxtaTiaToolBarDropDownButton() {
        }
        public override void Draw(Graphics gr, IxtaTiaToolBarRenderer rend,
            ButtonState state, Rectangle rct) {
            rend.SwapXYTransform(gr);
            rend.DrawToolBarDropDownButton(gr, state, _rct, true);
            rend.SwapXYTransform(gr);
            if (displayimage) {
                rend.DrawImage(gr, rct, _glyph, state);
            }
            if (displaytext) {
                rend.DrawText(gr, _text, rend.OffsetRectangle(rct, displayimage ? 25 : 1), _enab);
            }
        }
        /// <summary>
        /// A menu item without sub items is run as on a plain button; otherwise its sub items drop
        /// down below the button.
        /// </summary>
        protected override void OnClick() {
            if (_mnu == null || !_mnu.IsParent) {
                base.OnClick();
                return;
            }
            ContextMenu cm = new ContextMenu();
            cm.MergeMenu(_mnu);
            Rectangle r = _owner.ControlToBar(_rct);
            cm.Show(_owner, new Point(r.Left, r.Bottom));
        }
        /// <summary>
        /// The arrow takes 12 pixels beside the image or the text.
        /// </summary>
        public override int ControlWidth {
            get { return (displayimage ? 23 : _width + 2) + 12; }
        }
    }
}
