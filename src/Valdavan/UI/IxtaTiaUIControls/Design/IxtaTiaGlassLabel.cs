/*
 * Paints a panel as a rounded glass-style box: a tinted title strip with a caption, a plain inner
 * area below it, a shadow under the strip and darkened sides. Brushes and paths are built once;
 * each size change updates w and h and calls Remeasure to rebuild them, so OnPaint only draws
 * cached objects in a fixed order. The three properties change the text or colors and repaint at
 * once.
 */
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Valdavan.UI.IxtaTiaUIControls.Design
{
    internal class IxtaTiaGlassLabel : Panel
    {
        private LinearGradientBrush brs, brs2;
        private static Font fnt = new Font("Arial", 8, FontStyle.Bold);
        private String _txt = "";
        /// <summary>
        /// Chooses white or black caption text; GlassyColor resets it from the brightness of the
        /// chosen color.
        /// </summary>
        private Boolean _white = true;
        private SolidBrush brsin = new SolidBrush(Color.White), shad = new SolidBrush(Color.FromArgb(40, 0, 0, 0));
        private Pen brdr = new Pen(Color.FromArgb(73, 98, 62));
        private GraphicsPath pth, pth2, ipth;
        /// <summary>
        /// Drawing extent, one pixel less than the control so the border stays inside; the floor of
        /// 20 keeps the brs2 stops in order (9/20 = 0.45 comes before 0.55).
        /// </summary>
        private int w = 20, h = 20;
        public IxtaTiaGlassLabel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            brs = new LinearGradientBrush(new Point(0, 1), new Point(0, 28), Color.White, Color.Black);
            brs.WrapMode = WrapMode.TileFlipXY;
            ColorBlend cb = new ColorBlend(3);
            cb.Positions = new float[] { 0, 0.1f, 1 };
            cb.Colors = new Color[]
            {
                Color.FromArgb(88,150,42),Color.FromArgb(69,134,40),Color.FromArgb(105,184,67)
            };
            brs.InterpolationColors = cb;

            brs2 = new LinearGradientBrush(new Point(0, 0), new Point(1, 0), Color.White, Color.Black);
            cb = new ColorBlend(4);
            // Stops at 9/w and 1 - 9/w give a 9-pixel fade from half-transparent black to clear at
            // each side; with the starting w of 20 they are 0.45 and 0.55.
            cb.Positions = new float[] { 0, (float)9 / w, (float)1 - (float)9 / w, 1 };
            cb.Colors = new Color[]
            {
                Color.FromArgb(128,0,0,0),Color.FromArgb(0,0,0,0),Color.FromArgb(0,0,0,0),Color.FromArgb(128,0,0,0)
            };
            brs2.InterpolationColors = cb;

            pth = new GraphicsPath();
            pth2 = new GraphicsPath();
            ipth = new GraphicsPath();

            Remeasure();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                brs.Dispose();
                brs2.Dispose();
                brsin.Dispose();
                shad.Dispose();
                brdr.Dispose();
                pth.Dispose();
                pth2.Dispose();
                ipth.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // Order matters: the inner fill comes after the gradient, shadow and side shading and
            // covers them from y 19 down, so they show only in the title strip; the border and
            // text go on top.
            e.Graphics.FillPath(brs, pth);
            e.Graphics.FillPath(shad, pth2);
            e.Graphics.FillPath(brs2, pth);
            e.Graphics.FillPath(brsin, ipth);
            e.Graphics.PixelOffsetMode = PixelOffsetMode.None;
            e.Graphics.DrawPath(brdr, pth);
            e.Graphics.DrawString(_txt, fnt, _white ? Brushes.White : Brushes.Black, 6, 3);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            w = Math.Max(20, this.Width - 1);
            h = Math.Max(20, this.Height - 1);
            Remeasure();
            this.Refresh();
        }
        private void Remeasure()
        {
            //Renew brushes
            brs2.Transform = new Matrix(w, 0, 0, 1, 0, 0);

            ColorBlend cb = brs2.InterpolationColors;
            cb.Positions[1] = (float)9 / w;
            cb.Positions[2] = (float)1 - (float)9 / w;
            brs2.InterpolationColors = cb;

            pth.Reset();
            pth.AddArc(0, 0, 17, 17, 180, 90);
            pth.AddArc(w - 17, 0, 17, 17, 270, 90);
            pth.AddArc(w - 17, h - 17, 17, 17, 0, 90);
            pth.AddArc(0, h - 17, 17, 17, 90, 90);
            pth.CloseFigure();

            pth2.Reset();
            // Shadow band: its top follows flat arcs from y 9, and its lower edge, traced right to
            // left with negative sweeps, runs along y 21 and bends down to about y 31 at both
            // sides.
            pth2.AddArc(0, 9, 30, 9, 180, 90);
            pth2.AddArc(w - 30, 9, 30, 9, 270, 90);
            pth2.AddArc(w - 23, 21, 23, 21, 0, -90);
            pth2.AddArc(0, 21, 23, 21, 270, -90);
            pth2.CloseFigure();

            ipth.Reset();
            // Same corners as the outline, but from y 19 down to h - 2, leaving the top 19 pixels
            // as the title strip.
            ipth.AddArc(0, 19, 17, 17, 180, 90);
            ipth.AddArc(w - 17, 19, 17, 17, 270, 90);
            ipth.AddArc(w - 17, h - 19, 17, 17, 0, 90);
            ipth.AddArc(0, h - 19, 17, 17, 90, 90);
            ipth.CloseFigure();
        }
        [Description("Legt den Text der Titelleiste fest.")]
        public String Caption
        {
            get { return _txt; }
            set
            {
                _txt = value;
                this.Refresh();
            }
        }

        [Description("Legt Farbe des Innenbereichs fest.")]
        public Color InnerColor
        {
            get { return brsin.Color; }
            set
            {
                brsin.Color = Color.FromArgb(255, value);
                this.Refresh();
            }
        }
        [Description("Legt die Farbe der Titelleiste fest.")]
        public Color GlassyColor
        {
            get { return brs.InterpolationColors.Colors[1]; }
            set
            {
                ColorBlend cb = brs.InterpolationColors;
                cb.Colors[1] = Color.FromArgb(255, value);
                // The middle stop takes the chosen color, and both outer stops raise each channel
                // by 20%, capped at 255, e.g. (100, 200, 250) gives (120, 240, 255).
                cb.Colors[0] = cb.Colors[2] = Color.FromArgb(255, Math.Min(255, (int)(value.R * 1.2f)), Math.Min(255, (int)(value.G * 1.2f)), Math.Min(255, (int)(value.B * 1.2f)));
                brs.InterpolationColors = cb;
                // A channel sum under 381 counts as dark and gets white text; the default middle
                // stop (69, 134, 40) sums to 243, matching the initial true.
                _white = value.R + value.G + value.B < 381;
                this.Refresh();
            }
        }
    }
}
