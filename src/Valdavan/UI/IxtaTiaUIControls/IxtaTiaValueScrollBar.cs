/*
 * A horizontal scroll bar for an integer value between Minimum and Maximum, with the value printed
 * on the thumb. It draws with the visual-style scrollbar parts when a theme opens, and with
 * ControlPaint otherwise. bounds holds the layout: updateSize places the parts, updateVal moves
 * the thumb from val, and changeVal maps a pixel position back to val. Mouse input either drags
 * the thumb or steps by inc through the arrows, and a timer repeats the step while a button is
 * held. Changes made with the mouse raise Scroll; setting Value, Minimum or Maximum does not.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Valdavan.UI.IxtaTiaUIControls.API;

namespace Valdavan.UI.IxtaTiaUIControls {
    using ButtonState = System.Windows.Forms.ButtonState;
    [DefaultProperty("Value"),DefaultEvent("Scroll")]
    class IxtaTiaValueScrollBar : Control {
        public IxtaTiaValueScrollBar() {
            // Double buffering with all painting in WM_PAINT keeps the control from flickering
            // when it is refreshed on every value change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            min = 0;
            max = 100;
            val = 0;
            updateSize(Width, Height);
            tim.Enabled = false;
            // The 500 ms interval is the delay before an arrow held down starts to repeat.
            tim.Interval = 500;
            tim.Tick += new EventHandler(ticking);
        }
		#region Handler-Aufrufe
		protected override void OnPaint(PaintEventArgs e) {
            // This size guard matches OnSizeChanged and changeVal, so the control never paints a
            // layout that was not computed for its size.
            if (Width < 40 + barWidth || Height < 4) return;
            IntPtr theme = UxTheme.OpenThemeData2(Handle, "Scrollbar");
            if (theme != IntPtr.Zero) {
                Graphics g = e.Graphics;
                IntPtr hdc = g.GetHdc();
                UxTheme.DrawThemeBackground2(theme, hdc, (int)UxTheme.SBPARTS.SBP_ARROWBTN, (int)(Enabled ? UxTheme.SCROLLBARSTATES.ABS_LEFTHOT : UxTheme.SCROLLBARSTATES.ABS_LEFTDISABLED), ref bounds[0], ref bounds[0]);
                UxTheme.DrawThemeBackground2(theme, hdc, (int)UxTheme.SBPARTS.SBP_ARROWBTN, (int)(Enabled ? UxTheme.SCROLLBARSTATES.ABS_RIGHTHOT : UxTheme.SCROLLBARSTATES.ABS_RIGHTDISABLED), ref bounds[1], ref bounds[1]);
                UxTheme.DrawThemeBackground2(theme, hdc, (int)UxTheme.SBPARTS.SBP_LOWERTRACKHORZ, (int)(Enabled ? UxTheme.SCROLLBARSTATES.SCRBS_PRESSED : UxTheme.SCROLLBARSTATES.SCRBS_DISABLED), ref bounds[2], ref bounds[2]);
                UxTheme.DrawThemeBackground2(theme, hdc, (int)UxTheme.SBPARTS.SBP_THUMBBTNHORZ, (int)(Enabled ? UxTheme.SCROLLBARSTATES.SCRBS_HOT : UxTheme.SCROLLBARSTATES.SCRBS_DISABLED), ref bounds[3], ref bounds[3]);
                // The HDC must be released before the Graphics is used again for MeasureString and
                // DrawString below.
                g.ReleaseHdc(hdc);
                UxTheme.CloseThemeData2(theme);
            } else {
                e.Graphics.Clear(Color.WhiteSmoke);
                Rectangle r;
                r = bounds[0].ToRectangle();
                ControlPaint.DrawScrollButton(e.Graphics, r.X, r.Y, r.Width, r.Height, ScrollButton.Left, Enabled ? ButtonState.Normal : ButtonState.Inactive);
                r = bounds[1].ToRectangle();
                ControlPaint.DrawScrollButton(e.Graphics, r.X, r.Y, r.Width, r.Height, ScrollButton.Right, Enabled ? ButtonState.Normal : ButtonState.Inactive);
                r = bounds[3].ToRectangle();
                ControlPaint.DrawButton(e.Graphics, r.X, r.Y, r.Width, r.Height, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            }
            // Centers the text horizontally over the thumb's barWidth and vertically in the
            // control.
            SizeF s = e.Graphics.MeasureString(val.ToString(), fnt);
            e.Graphics.DrawString(val.ToString(), fnt, Enabled ? Brushes.Black : Brushes.Gray, bounds[3].Left + (barWidth - s.Width) / 2, (Height - s.Height) / 2);
        }
        protected override void OnMouseDown(MouseEventArgs e) {
            // Only X is tested, and the thumb comes first, so a press on the thumb drags it even
            // where it lies over an arrow area.
            if (e.X >= bounds[3].Left && e.X <= bounds[3].Right) {
                // off is negative, the distance from the cursor back to the thumb's left edge, so
                // the grab point stays under the cursor while dragging.
                off = bounds[3].Left - e.X;
                clicked = true;
            } else if (e.X <= 16) {
                inc = -1;
                spinButton();
            } else if (e.X >= Width - 16) {
                inc = 1;
                spinButton();
            } else {
                clicked = true;
                // A press in the track centers the thumb under the cursor. At Width 200 with
                // barWidth 24, a press at X 100 gives left 88 and value 50.
                off = -barWidth / 2;
                changeVal(e.X + off);
            }
            // spinButton does not move the thumb, so the thumb is repositioned here for every
            // branch.
            updateVal();
            Refresh();
        }
        private void ticking(object sender, EventArgs e) {
            // Control.MouseButtons reads the current button state, so repeating stops once the
            // button is released.
            if (MouseButtons == MouseButtons.None) {
                tim.Stop();
                return;
            }
            // After the first 500 ms delay, the value repeats every 50 ms.
            tim.Interval = 50;
            int old = val;
            val = Math.Max(min, Math.Min(max, val + inc));
            if (old != val) {
                updateVal();
                Refresh();
                if (scroll != null) scroll(this);
            }
        }
        private void spinButton() {
            // Steps once at once and then restarts the timer, so a short click moves the value by
            // exactly one step.
            int old = val;
            val = Math.Max(min, Math.Min(max, val + inc));
            if (old != val && scroll != null) scroll(this);
            tim.Stop();
            tim.Interval = 500;
            tim.Start();
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            // Dragging continues only if the press began on the thumb or in the track, where
            // clicked was set.
            if (e.Button != MouseButtons.None && clicked) {
                changeVal(e.X + off);
                Refresh();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            // Applies the release position once more; changeVal raises Scroll even if the value
            // did not change.
            if (clicked) changeVal(e.X + off);
            clicked = false;
            Refresh();
        }
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // Below the minimum size the old layout is kept until the control grows again.
            if (Height < 4 || Width < 40 + barWidth) return;
            updateSize(Width, Height);
            updateVal();
            Refresh();
        }
        protected override void OnSystemColorsChanged(EventArgs e) {
            Refresh();
        }
		#endregion Handler-Aufrufe
		private void updateSize(int w, int h) {
            // Clamping keeps room for both 16-pixel arrows, the thumb, and at least 8 pixels of
            // travel.
            if (w < barWidth + 40) w = barWidth + 40;
            if (h < 4) h = 4;
            bounds[0] = new UxTheme.RECT(0, -1, 16, h);
            bounds[1] = new UxTheme.RECT(w - 16, -1, w, h);
            bounds[2] = new UxTheme.RECT(16, 0, w - 16, h);
            // The thumb width here is fixed; updateVal then sets its real left and right from val
            // and barWidth.
            bounds[3] = new UxTheme.RECT(16, -1, 48, h);
        }
        private void changeVal(int left) {
            if (Height < 4 || Width < barWidth + 40) return;
            // Maps the thumb's left edge onto the value range. The travel is Width − 32 − barWidth: two
            // 16-pixel arrows plus the thumb itself. Example: Width 200, barWidth 24, left 88 gives 0 +
            // 100·72/144 = 50. Integer division truncates. The size guard above keeps the divisor
            // at least 8.
            val = Math.Min(Math.Max(min + (max - min) * (left - 16) / (Width - 32 - barWidth), min), max);
            // Scroll fires before updateVal has moved the thumb rectangle.
            if (scroll != null) scroll(this);
            updateVal();
        }
        private void updateVal() {
            // Inverse of changeVal. Value 50 of 0..100 at Width 200, barWidth 24 puts the left edge at
            // 16 + 144·50/100 = 88. The Minimum and Maximum setters keep max − min at least 1, so
            // this never divides by zero.
            bounds[3].Left = 16 + (Width - 32 - barWidth) * (val - min) / (max - min);
            bounds[3].Right = bounds[3].Left + barWidth;
        }
        [Category("Spezifisch"),Description("Tritt auf, wenn sich der Wert geändert hat")]
        public event ScrollEventHandler Scroll {
            add {
                scroll += value;
            }
            remove {
                scroll -= value;
            }
        }
        [DefaultValue(typeof(Font), "Microsoft Sans Serif; 8,25pt"), Description("Gibt die Schrift ab, mit der gezeichnet wird"), Category("Spezifisch")]
        public override Font Font {
            get {
                return fnt;
            }
            set {
                fnt = value;
                Refresh();
            }
        }
        [DefaultValue(0), Category("Spezifisch"), Description("Gibt die untere Grenze an, die Value sein kann. Value wird ggf. automatisch angepasst")]
        public int Minimum {
            get {
                return min;
            }
            set {
                // Keeps the range non-empty. Setting 150 while Maximum is 100 moves Maximum to 151
                // and raises val to 150.
                min = value;
                if (max <= min) max = min + 1;
                if (val < min) val = min;
                updateVal();
                Refresh();
            }
        }
        [DefaultValue(100), Category("Spezifisch"), Description("Gibt die obere Grenze an, die Value sein kann. Value wird ggf. automatisch angepasst")]
        public int Maximum{
            get {
                return max;
            }
            set {
                max = value;
                // Setting -5 while Minimum is 0 moves Minimum to -6 and lowers val to -5.
                if (min >= max) min = max - 1;
                if (val > max) val = max;
                updateVal();
                Refresh();
            }
        }
        [Category("Spezifisch"), Description("Ruft den Wert ab oder legt diesen fest"), DefaultValue(0)]
        public int Value {
            get {
                return val;
            }
            set {
                // The value is clamped into the range and moves the thumb, but does not raise
                // Scroll.
                val = Math.Min(Math.Max(value, min), max);
                updateVal();
                Refresh();
            }
        }
        [DefaultValue(24), Description("Ruft die Breite des Balkens ab oder legt diese fest"), Category("Spezifisch")]
        public int BarWidth {
            get {
                return barWidth;
            }
            set {
                // A new width changes both the minimum size (40 + barWidth) and the thumb's
                // travel, so the layout and thumb position are recomputed.
                barWidth = Math.Max(8, value);
                updateSize(Width, Height);
                updateVal();
                Refresh();
            }
        }
        /// <summary>
        /// Indices: 0 left arrow, 1 right arrow, 2 track, 3 thumb.
        /// </summary>
        private UxTheme.RECT[] bounds = new UxTheme.RECT[4];
        private Font fnt = new Font("Microsoft Sans Serif", 8.25F);
        /// <summary>
        /// off holds the cursor-to-thumb offset for the current drag; val always stays within
        /// min..max.
        /// </summary>
        private int min, max, val, off;
        private bool clicked;
        private int barWidth = 24;
        private ScrollEventHandler scroll;
        /// <summary>
        /// The arrows set this to -1 or +1, the step used by spinButton and ticking.
        /// </summary>
        private int inc = 1;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so ticking can change val and repaint
        /// directly.
        /// </summary>
        System.Windows.Forms.Timer tim = new System.Windows.Forms.Timer();
    }
}
