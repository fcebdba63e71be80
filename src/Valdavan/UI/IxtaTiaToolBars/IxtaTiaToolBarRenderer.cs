/*
 * Abstract component that paints toolbar parts and a small window caption with close and context
 * buttons. The draw methods share one StringFormat, brush and pen, and set their colors and flags
 * before each use. The constructor calls the virtual Initialize, which must fill _wndcols with
 * exactly seven colors or construction throws. The _vertical flag changes the layout axis:
 * rectangle helpers work along Y instead of X, SwapXYTransform swaps axes, and DrawText draws
 * vertically. Subclasses supply the toolbar drawing through the abstract methods, and RepaintBars
 * raises Repaint so listeners can redraw.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
#endregion
namespace Valdavan.UI.IxtaTiaToolBars {
    public abstract class IxtaTiaToolBarRenderer : Component {
        protected bool _vertical = false;
        protected int _barheight = 25;
        protected StringFormat _fmt;
        protected Font _boldfnt;
        protected SolidBrush _brsFill = new SolidBrush(Color.White);
        protected Pen _pnBorder = new Pen(Color.Black);
        /// <summary>
        /// Palette slots: 0 window background, 1 caption fill, 2 border, 3 caption text and normal
        /// glyphs, 4 glyphs on a highlighted button, 5 highlight border, 6 highlight fill.
        /// </summary>
        protected Color[] _wndcols;

        public IxtaTiaToolBarRenderer() {
            _fmt = new StringFormat(StringFormatFlags.NoWrap);
            _fmt.LineAlignment = StringAlignment.Center;
            _boldfnt = new Font(IxtaTiaHelper.Font, FontStyle.Bold);
            // Initialize is virtual and runs from the base constructor, so an override runs before
            // the derived constructor body.
            Initialize();
            if ( _wndcols == null || _wndcols.Length != 7 ) throw new Exception("Initialize _wndcols with Lenght==7");
        }
        public virtual void Initialize() {
            _wndcols = new Color[7] {    Color.FromArgb(0x2A, 0x66, 0xC9),
                                                                 Color.FromArgb(0x2A, 0x66, 0xC9),
                                                                 Color.FromArgb(0xC4, 0xDB, 0xF9),
                                                                 Color.FromArgb(0xFF, 0xFF, 0xFF),
                                                                 Color.FromArgb(0x00, 0x00, 0x00),
                                                                 Color.FromArgb(0x00, 0x00, 0x80),
                                                                 Color.FromArgb(0xFF, 0xEE, 0xC2) };
        }
        /// <summary>
        /// Moves the start edge along the bar axis and shrinks the length by the same amount, so
        /// the far edge stays put. For example, horizontal (10,0,100,25) with 4 gives (14,0,96,25).
        /// </summary>
        public Rectangle OffsetRectangle(Rectangle org, int hoffset) {
            if ( _vertical ) return new Rectangle(org.X, org.Y + hoffset, org.Width, org.Height - hoffset);
            return new Rectangle(org.X + hoffset, org.Y, org.Width - hoffset, org.Height);
        }
        /// <summary>
        /// Changes only the length along the bar axis and keeps the origin; a negative delta
        /// shrinks it.
        /// </summary>
        public Rectangle ResizeRectangle(Rectangle org, int delta) {
            if ( _vertical ) return new Rectangle(org.X, org.Y, org.Width, org.Height + delta);
            return new Rectangle(org.X, org.Y, org.Width + delta, org.Height);
        }
        /// <summary>
        /// Does nothing when horizontal.
        /// </summary>
        public void SwapXYTransform(Graphics gr) {
            if ( !_vertical ) return;
            // Elements is [m11,m12,m21,m22,dx,dy]. Swapping each pair turns identity into
            // (0,1,1,0), which maps (x,y) to (y,x), so horizontal drawing code lands vertically;
            // the translation is unchanged.
            using ( Matrix t = gr.Transform )
            using ( Matrix m = new Matrix(t.Elements[1],
                                               t.Elements[0],
                                               t.Elements[3],
                                               t.Elements[2],
                                               t.Elements[4],
                                               t.Elements[5]) )
                gr.Transform = m;
        }
        /// <summary>
        /// Only dropped is replaced; every other state passes through.
        /// </summary>
        protected ButtonState GetDropDownState(ButtonState state, ButtonState replace) {
            return ( state != ButtonState.dropped ) ? state : replace;
        }
        public virtual void DrawWindow(Graphics gr, Rectangle rct, string text, int textwidth) {
            // Clears the whole Graphics, not just rct.
            gr.Clear(_wndcols[0]);
            _brsFill.Color = _wndcols[1];
            gr.FillRectangle(_brsFill, rct.X + 3, rct.Y + 3, rct.Width - 6, 17);
            _pnBorder.Color = _wndcols[2];
            // Left and top points are fixed at 2 and 3, while right and bottom follow rct.
            gr.DrawPolygon(_pnBorder, new Point[] { new Point(3, 2), new Point(rct.Right - 4, 2), new Point(rct.Right - 3, 3), new Point(rct.Right - 3, rct.Bottom - 4), new Point(rct.Right - 4, rct.Bottom - 3), new Point(3, rct.Bottom - 3), new Point(2, rct.Bottom - 4), new Point(2, 3) });
            _brsFill.Color = _wndcols[3];
            // Reset because DrawText may have left DirectionVertical set on the shared format.
            _fmt.FormatFlags = StringFormatFlags.NoWrap;
            _fmt.Alignment = StringAlignment.Near;
            gr.DrawString(text, _boldfnt, _brsFill, new Rectangle(rct.X + 2, rct.Y + 3, textwidth - 6, 18), _fmt);
        }
        public virtual void DrawWindowButton(Graphics gr, ButtonState state, Rectangle rct) {
            // A normal button draws nothing here, so the caption shows through; any other state
            // gets a fill and border.
            if ( state != ButtonState.normal ) {
                _pnBorder.Color = _wndcols[5];
                _brsFill.Color = _wndcols[6];
                gr.FillRectangle(_brsFill, rct);
                // DrawRectangle covers width+1 by height+1 pixels, so shrinking keeps the border
                // inside rct; rct is a copy, so the caller's value is unchanged.
                rct.Width -= 1; rct.Height -= 1;
                gr.DrawRectangle(_pnBorder, rct);
            }
        }
        public virtual void DrawWindowCloseButton(Graphics gr, ButtonState state, Rectangle rct) {
            DrawWindowButton(gr, state, rct);
            _pnBorder.Color = ( state != ButtonState.normal ) ? _wndcols[4] : _wndcols[3];
            // Each stroke is doubled one pixel to the right, giving a two-pixel-wide X over a 6 by
            // 6 area starting at (4,6).
            gr.DrawLine(_pnBorder, rct.X + 4, rct.Y + 6, rct.X + 10, rct.Y + 12);
            gr.DrawLine(_pnBorder, rct.X + 5, rct.Y + 6, rct.X + 11, rct.Y + 12);
            gr.DrawLine(_pnBorder, rct.X + 10, rct.Y + 6, rct.X + 4, rct.Y + 12);
            gr.DrawLine(_pnBorder, rct.X + 11, rct.Y + 6, rct.X + 5, rct.Y + 12);
        }
        public virtual void DrawWindowContextButton(Graphics gr, ButtonState state, Rectangle rct) {
            DrawWindowButton(gr, state, rct);
            _brsFill.Color = ( state != ButtonState.normal ) ? _wndcols[4] : _wndcols[3];
            // Downward triangle 9 pixels wide at y+6, with its tip at (8,11) relative to rct.
            gr.FillPolygon(_brsFill, new Point[] { new Point(rct.X + 4, rct.Y + 6), new Point(rct.X + 13, rct.Y + 6), new Point(rct.X + 8, rct.Y + 11) });
        }
        public void DrawText(Graphics gr, string text, Rectangle rct, bool enabled) {
            DrawText(gr, text, rct, enabled, StringAlignment.Near);
        }
        /// <summary>
        /// Uses the system menu font, not _boldfnt.
        /// </summary>
        public void DrawText(Graphics gr, string text, Rectangle rct, bool enabled, StringAlignment align) {
            _fmt.LineAlignment = StringAlignment.Center;
            _fmt.Alignment = align;
            if ( _vertical ) _fmt.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
            else _fmt.FormatFlags = StringFormatFlags.NoWrap;
            gr.DrawString(text, SystemInformation.MenuFont, enabled ? Brushes.Black : Brushes.Gray, rct, _fmt);
        }
        public virtual void DrawTextVertical(Graphics gr, string text, Rectangle rct, bool enabled, StringAlignment align) {
            // Flips orientation around the call so the text runs across the current bar direction,
            // then restores it.
            _vertical = !_vertical;
            DrawText(gr, text, rct, enabled, align);
            _vertical = !_vertical;
        }
        public virtual void DrawImage(Graphics gr, Rectangle rct, Bitmap bmp, ButtonState state) {
            if ( bmp == null ) return;
            // The saved clip is restored afterwards and then disposed.
            Region reg = gr.Clip;
            // One pixel in on every side, so the image cannot paint over the button border.
            using ( Region clip = new Region(Rectangle.Inflate(rct, -1, -1)) ) gr.Clip = clip;
            // Centres in a fixed 22-pixel cell from rct's corner, not in rct itself; a 16x16
            // bitmap lands at offset 3.
            if ( state != ButtonState.disabled ) gr.DrawImageUnscaled(bmp, rct.X + ( 22 - bmp.Width ) / 2, rct.Y + ( 22 - bmp.Height ) / 2);
            else ControlPaint.DrawImageDisabled(gr, bmp, rct.X + ( 22 - bmp.Width ) / 2, rct.Y + ( 22 - bmp.Height ) / 2, Color.Transparent);
            gr.Clip = reg;
            reg.Dispose();
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Vertical {
            get { return _vertical; }
            set { _vertical = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BarHeight {
            get { return _barheight; }
            set { _barheight = value; }
        }
        public event EventHandler Repaint;
        public void RepaintBars() {
            // Does nothing when no handler is attached.
            if ( this.Repaint != null ) this.Repaint(this, new EventArgs());
        }
        public abstract void DrawToolBarBackground(Graphics gr, Rectangle bounds, Rectangle fullbounds);
        public abstract void DrawToolBarBackgroundSimple(Graphics gr, Rectangle barrct);
        public abstract void DrawToolBarExtensionButton(Graphics gr, ButtonState state, Rectangle rct, bool inbar);
        public abstract void DrawToolBarButton(Graphics gr, ButtonState state, Rectangle rct);
        public abstract void DrawToolBarDropDownButton(Graphics gr, ButtonState state, Rectangle rct, bool wholebuttondrop);
        public abstract void DrawToolBarSeparator(Graphics gr, ButtonState state, Rectangle rct);
        public abstract void DrawToolBarComboBox(Graphics gr, Rectangle rct, ButtonState state);
    }
}
