/*
 * A spacer item that also carries a text. Setting Text makes the owning toolbar re-measure and
 * repaint the item's rectangle. ToString returns the text when it is set, else the default string.
 */
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Control mit einem Text drauf
    /// </summary>
    public abstract class IxtaTiaToolBarTextItem : IxtaTiaToolBarSpace {
        protected string _text;
        /// <summary>
        /// A StringFormat created per item and kept for subclasses that draw the text.
        /// </summary>
        protected StringFormat _fmt;
        public IxtaTiaToolBarTextItem() {
            _fmt = new StringFormat();
        }
        /// <summary>
        /// Der auf dem Label angezeigte Text.
        /// </summary>
        [Description("Der auf dem Label angezeigte Text.")]
        [DefaultValue(null)]
        public string Text {
            get { return _text; }
            set {
                _text = value;
                if (_owner != null) {
                    _owner.MeasureButtons();
                    _owner.Refresh(_rct);
                }
            }
        }
        public override string ToString() {
            // A null text falls back to the type's default string.
            if (_text != null) {
                return _text;
            }
            return base.ToString();
        }
    }
}
