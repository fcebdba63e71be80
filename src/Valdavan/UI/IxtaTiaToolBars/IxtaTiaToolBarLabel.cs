using System.ComponentModel;
using System.Drawing;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Text in der Toolbar, der nicht auf die Maus reagiert
    /// </summary>
    public class IxtaTiaToolBarLabel : IxtaTiaToolBarTextItem {
        protected bool _vert;

        public IxtaTiaToolBarLabel() {
        }
        public override void Draw(Graphics gr, IxtaTiaToolBarRenderer rend,
            ButtonState state, Rectangle rct) {
            if (_text == null) {
                return;
            }
            if (_vert) {
                rend.DrawTextVertical(gr, _text, rct, _enab, StringAlignment.Center);
            } else {
                rend.DrawText(gr, _text, rct, _enab);
            }
        }
        /// <summary>
        /// Gibt an, ob der Text quer zur Toolbar läuft
        /// </summary>
        [DefaultValue(false)]
        public bool Vertical {
            get { return _vert; }
            set {
                _vert = value;
                if (_owner != null) {
                    _owner.UpdateButtons();
                }
            }
        }
    }
}
