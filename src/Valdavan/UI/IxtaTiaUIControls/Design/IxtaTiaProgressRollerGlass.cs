#region Using Directives
using System;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
#endregion
namespace Valdavan.UI.IxtaTiaUIControls.Design {
    [DefaultProperty("Busy")]
    class IxtaTiaProgressRollerGlass : Control {
        private System.Windows.Forms.Timer _tmr;
        private float _angle;
        private Random _rnd = new Random();
        private bool _busy;
        private Bitmap _bmp;
        private Pen _pn;
        private Pen _pn2;
        private SolidBrush _sld = new SolidBrush(Color.FromArgb(128, 255, 255, 255));
        public IxtaTiaProgressRollerGlass() {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            LinearGradientBrush br = new LinearGradientBrush(new Point(0, 16), new Point(0, 0), Color.Black, Color.White);
            ColorBlend cb = new ColorBlend(4);
            cb.Colors = new Color[] { Color.FromArgb(154, 220, 212), Color.FromArgb(16, 169, 155), Color.FromArgb(5, 104, 97), Color.FromArgb(210, 228, 236) };
            cb.Positions = new float[] { 0f, 0.25f, 0.5f, 1.0f };
            br.InterpolationColors = cb;
            _pn = new Pen(br, 3f);
            br = new LinearGradientBrush(new Point(0, 16), new Point(0, 0), Color.Black, Color.White);
            cb = new ColorBlend(3);
            cb.Colors = new Color[] { Color.FromArgb(106, 17, 171, 158), Color.FromArgb(106, 0, 0, 0), Color.FromArgb(106, 45, 174, 255) };
            cb.Positions = new float[] { 0f, 0.5f, 1.0f };
            br.InterpolationColors = cb;
            _pn2 = new Pen(br, 1f);
            // The timer is created stopped; only TimerEnabled starts it, with a 50 ms period. It
            // ticks on the UI thread, so the tick may repaint the control.
            _tmr = new System.Windows.Forms.Timer();
            _tmr.Interval = 50;
            _tmr.Tick += new EventHandler(_tmr_Tick);
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _tmr.Dispose();
                _pn.Dispose();
                _pn2.Dispose();
                _sld.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (_busy) {
                // Shifts the origin so the 16x16 ring is centered, with integer halves: a 40x30
                // control gives an offset of (12, 7).
                using (Matrix m = new Matrix(1f, 0f, 0f, 1f, (Width / 2) - 8, (Height / 2) - 8)) e.Graphics.Transform = m; // move to center
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                e.Graphics.DrawEllipse(this._pn, 1.5f, 1.5f, 13f, 13f);
                for (int i = 0; i < 40; ++i) {
                    // Log10 of a value in [0, 1) is never positive, so dots trail behind _angle
                    // and bunch near it: 0.1 gives -1 rad, 0.5 about -0.3 rad.
                    float a = _angle + (float)Math.Log10(_rnd.NextDouble());
                    // A radius of 5.5 to 7.5 keeps the dots in the band between the inner and
                    // outer thin rings.
                    float radius = 5.5f + (float)_rnd.NextDouble() * 2f;
                    e.Graphics.FillEllipse(_sld, 7.5f + (float)Math.Sin(a) * radius, 7.5f + (float)Math.Cos(a) * radius, 1f, 1f);
                }
                e.Graphics.DrawEllipse(_pn2, 0.5f, 0.5f, 15f, 15f);
                e.Graphics.DrawEllipse(_pn2, 2.5f, 2.5f, 11f, 11f);
            }
            else if (_bmp != null) {
                e.Graphics.DrawImageUnscaled(_bmp, (Width - _bmp.Width) / 2, (Height - _bmp.Height) / 2);
            }
        }
        /// <summary>
        /// Runs on the UI thread.
        /// </summary>
        private void _tmr_Tick(object sender, EventArgs e) {
            if (DesignMode) {
                TimerEnabled = false;
                return;
            }
            // At 0.4 rad per 50 ms tick, a full turn takes about 16 ticks, roughly 0.8 s.
            _angle = (_angle + 0.4f) % (float)(Math.PI * 2);
            InvalidateRoller();
        }
        private void InvalidateRoller() {
            // 18x18 is the 16x16 ring plus one pixel per side; each tick repaints only this square.
            // Busy and IdleGlyph repaint the whole control, since the idle glyph may be larger.
            Invalidate(new Rectangle((Width / 2) - 9, (Height / 2) - 9, 18, 18));
        }
        private bool TimerEnabled {set { _tmr.Enabled = value; } }
        [Category("Spezial")]
        [Description("Ruft ab oder legt fest, ob der Ring schafft oder IdleGlyph anzeigt")]
        [DefaultValue(false)]
        public bool Busy {
            get { return _busy; }
            set {
                if (_busy != value) {
                    // While busy, each tick repaints the ring. Switching repaints the whole control
                    // once, to show or clear IdleGlyph. In design mode the first tick switches the
                    // timer off, so this is the only repaint there.
                    TimerEnabled = _busy = value;
                    Invalidate();
                }
            }
        }
        [Category("Spezial")]
        [Description("Ruft das Bild ab, das angezeigt wird, wenn der Ring nicht schafft, oder legt es fest")]
        [DefaultValue(null)]
        public Bitmap IdleGlyph {
            get { return _bmp; }
            set {
                if (_bmp != value) {
                    _bmp = value;
                    // While busy outside design mode, the next tick repaints anyway.
                    if (DesignMode || !_busy) Invalidate();
                }
            }
        }
    }
}
