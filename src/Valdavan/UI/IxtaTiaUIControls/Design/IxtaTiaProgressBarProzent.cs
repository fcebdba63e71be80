/*
 * Draws a percentage bar inside a grey frame: a green fill proportional to Value, with the percent
 * text centred over it. The bar and the text outline share one path filled once in green; with the
 * path's default alternate fill mode, text lying over the filled part stays unfilled and shows
 * white.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Valdavan.UI.IxtaTiaUIControls.Design
{
    internal class IxtaTiaProgressBarProzent : Control
    {
        public IxtaTiaProgressBarProzent()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
        }


        private int val;
        private StringFormat fmt;

        private GraphicsPath Progress(Rectangle rct, String txt)
        {
            GraphicsPath pth = new GraphicsPath();
            // Integer math: a 96-pixel bar at 50% is 48 pixels wide.
            pth.AddRectangle(new Rectangle(rct.X, rct.Y, rct.Width * val / 100, rct.Height));
            pth.AddString(txt, SystemInformation.MenuFont.FontFamily, 1, SystemInformation.MenuFont.Size, rct, fmt);
            return pth;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.White);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle brd=this.ClientRectangle;
            brd.Width -= 1;
            brd.Height -= 1;
            e.Graphics.DrawRectangle(Pens.Gray, brd);
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // Inset 2 pixels inside the frame; e.g. 100x20 gives a 99x19 frame and a 96x16 bar
            // area.
            brd.Offset(2, 2);
            brd.Width -= 3;
            brd.Height -= 3;
            using (GraphicsPath pth = Progress(brd, val.ToString() + "%"))
                e.Graphics.FillPath(Brushes.Green, pth);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Refresh();
        }
        public int Value
        {
            get { return val; }
            // Clamps to 0..100, so 150 becomes 100, then repaints.
            set { val = Math.Min(Math.Max(0, value), 100); Refresh(); }
        }
    }
}
