/*
 * A blank toolbar item that takes up its own width, 40 by default, and reacts to no input.
 * Changing Width makes the owning toolbar re-measure and update its items, then calls
 * OnWidthChanged for subclasses.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Dies ist ein leerer Bereich
    /// </summary>
    public class IxtaTiaToolBarSpace : IxtaTiaToolBarControl {
        protected int _width = 40;

        public IxtaTiaToolBarSpace() {
        }
        public override ButtonState Action(Point pos, MouseButtons but,
            UpdateActions act) {
            // Ignores the pointer and returns disabled or normal according to Enabled.
            return base.NormalState;
        }
        /// <summary>
        /// Die Breite des Controls
        /// </summary>
        public override int ControlWidth {
            get { return _width; }
        }
        protected virtual void OnWidthChanged() {
        }
        /// <summary>
        /// Die Breite des Controls
        /// </summary>
        [DefaultValue(40)]
        [Description("Die Breite des Controls")]
        public int Width {
            get { return _width; }
            set {
                if (_width == value) {
                    return;
                }
                // Widths below 1 are stored as 1, so setting -5 gives 1.
                _width = Math.Max(1, value);
                if (_owner != null) {
                    _owner.MeasureButtons();
                    _owner.UpdateButtons();
                }
                OnWidthChanged();
            }
        }
    }
}
