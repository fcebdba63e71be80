/*
 * Combo boxes hosted in a toolbar item draw their own frame over the default painting through the
 * owning toolbar's renderer, and track a hover state for that frame. The combo keeps a reference
 * to its container item and reaches the toolbar through that item's Owner. From the toolbar it
 * takes the renderer and the window-appearance offset, and in the designer it uses the item for
 * selection. Mouse enter sets the hover flag and starts a 20 ms timer. The timer clears the flag
 * once the pointer is outside and the list is closed. A font variant measures and draws each
 * FontComboItem entry in its own font.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

namespace Valdavan.UI.IxtaTiaToolBars {
    [ToolboxItem(false)]
    internal class IxtaTiaComboBox : ComboBox {
        /// <summary>
        /// Polls every 20 ms while hovered or dropped down; each tick checks MouseIn and
        /// DroppedDown to decide whether the hover state ends.
        /// </summary>
        private Timer mouseleavetimer;
        /// <summary>
        /// True from mouse enter until a leave, or a tick that finds the pointer outside with the
        /// list closed; DrawCombo uses it to pick the hot state.
        /// </summary>
        private bool _hover;

        private IxtaTiaToolBarContainerControl _owner;
        /// <summary>
        /// owner must not be null, because OnMouseDown and DrawCombo read its Owner.
        /// </summary>
        public IxtaTiaComboBox(IxtaTiaToolBarContainerControl owner) {
            if (owner == null) {
                throw new ArgumentNullException();
            }
            this._owner = owner;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            mouseleavetimer = new Timer();
            mouseleavetimer.Interval = 20;
            mouseleavetimer.Tick += new EventHandler(mouseleavetimer_Tick);
        }
        protected override void OnMouseDown(MouseEventArgs e) {
            // In the designer a click makes the container item the selected component, and the
            // base handling does not run.
            if (_owner.Owner != null && DesignMode) {
                ISelectionService ss = (ISelectionService)GetService(typeof(ISelectionService));
                System.Collections.ArrayList al = new System.Collections.ArrayList();
                al.Add(_owner);
                ss.SetSelectedComponents(al);
                return;
            }
            base.OnMouseDown(e);
        }
        protected override void WndProc(ref Message m) {
            // For message 15 the default window procedure paints first, then DrawCombo draws over
            // its output on a fresh Graphics; the base WndProc is skipped for this message.
            if (m.Msg == 15) {
                base.DefWndProc(ref m);
                using (Graphics gr = this.CreateGraphics()) {
                    DrawCombo(gr);
                }
                return;
            }
            base.WndProc(ref m);
        }
        private bool MouseIn {
            // Compares in screen coordinates: the client rectangle is converted to screen space to
            // match Control.MousePosition.
            get { return RectangleToScreen(ClientRectangle).Contains(Control.MousePosition); }
        }
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            Refresh();
        }
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            _hover = true;
            Refresh();
            mouseleavetimer.Start();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            _hover = false;
            Refresh();
            mouseleavetimer.Stop();
        }
        /// <summary>
        /// Starting the timer here also covers a list opened without a prior mouse enter, for
        /// example from the keyboard; ticks do nothing while DroppedDown is true.
        /// </summary>
        protected override void OnDropDown(EventArgs e) {
            base.OnDropDown(e);
            mouseleavetimer.Start();
        }
        private void mouseleavetimer_Tick(object sender, EventArgs e) {
            if (!MouseIn && !DroppedDown) {
                _hover = false;
                Refresh();
                mouseleavetimer.Stop();
            }
        }
        /// <summary>
        /// Simple-style combos keep the default look. Otherwise the client area is cleared, to
        /// white or to the control colour when disabled, and only an item placed on a toolbar gets
        /// the renderer's frame.
        /// </summary>
        private void DrawCombo(Graphics gr) {
            if (DropDownStyle == ComboBoxStyle.Simple) {
                return;
            }
            gr.Clear(Enabled ? Color.White : SystemColors.Control);
            if (_owner.Owner == null) {
                return;
            }
            Rectangle r = this.ClientRectangle;
            // The renderer receives a rectangle one pixel smaller each way than the client area;
            // for example, 100x22 becomes 99x21.
            r.Width -= 1;
            r.Height -= 1;
            // yoff is the combo's Y less 2, and 19 less with WindowAppearance: at Y = 10 it is 8,
            // or -11. The transform shifts by -yoff while r.Y gains yoff, so the rectangle lands
            // back at the client origin.
            int yoff = this.Location.Y - 2;
            if (_owner.Owner.WindowAppearance) {
                yoff -= 19;
            }
            gr.TranslateTransform(0, -yoff);
            r.Y += yoff;
            IxtaTiaToolBarRenderer rend = _owner.Owner.RendererInternal;
            // An open list wins over hover, and hover wins over normal.
            ButtonState state =
                   DroppedDown ? ButtonState.pressed :
                   _hover ? ButtonState.hot : ButtonState.normal;
            rend.DrawToolBarComboBox(gr, r, state);
        }
    }
    [ToolboxItem(false)]
    internal class IxtaTiaFontComboBox : IxtaTiaComboBox {
        public IxtaTiaFontComboBox(IxtaTiaToolBarFontComboBox owner)
            : base(owner) {
            // OwnerDrawVariable makes the list raise MeasureItem per entry, so each font entry
            // gets its own height.
            base.DrawMode = DrawMode.OwnerDrawVariable;
        }
        protected override void OnMeasureItem(MeasureItemEventArgs e) {
            // Index -1 and entries that are not FontComboItem use default measuring; float sizes
            // are truncated, so a height of 15.7 becomes 15.
            if (e.Index >= 0 && Items[e.Index] is FontComboItem) {
                FontComboItem fci = (FontComboItem)Items[e.Index];
                SizeF s = e.Graphics.MeasureString(fci.Font.Name, fci.Font);
                e.ItemHeight = (int)s.Height;
                e.ItemWidth = (int)s.Width;
                return;
            }
            base.OnMeasureItem(e);
        }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            if (e.Index >= 0 && Items[e.Index] is FontComboItem) {
                Rectangle r = e.Bounds;
                r.Width -= 1;
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                // Only selected entries in the list, not the edit portion, get the
                // half-transparent highlight and frame. The frame loses a pixel of height for
                // DrawRectangle, and the height is restored before the text is drawn.
                if ((e.State & DrawItemState.Selected) != 0 &&
                    (e.State & DrawItemState.ComboBoxEdit) == 0) {
                    using (SolidBrush brs = new SolidBrush(Color.FromArgb(
                          128, SystemColors.Highlight))) {
                        e.Graphics.FillRectangle(brs, e.Bounds);
                    }
                    r.Height -= 1;
                    e.Graphics.DrawRectangle(SystemPens.Highlight, r);
                    r.Height += 1;
                }
                FontComboItem fci = (FontComboItem)Items[e.Index];
                e.Graphics.DrawString(fci.Font.Name, fci.Font,
                    Brushes.Black, r);
                return;
            }
            base.OnDrawItem(e);
        }
        public static Font NewSizeFont(Font old, int size) {
            // Returns null when old is null or size is below 1; otherwise a new Font in points
            // with old's family and style, which the caller owns.
            if (old == null || size < 1) {
                return null;
            }
            return new Font(old.FontFamily, size, old.Style);
        }
    }
}
