/*
 * A flow layout panel that paints its own background and a one-pixel border in colours chosen by
 * the static RibbonControl.ColorScheme, so every gallery follows the shared theme at paint time.
 * Blue and Gray use fixed colours. Custom takes both colours from RibbonControl.GetColor with two
 * different factors. For any other scheme, nothing is drawn by OnPaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Valdavan.UI
{
    internal class RibbonGallery : FlowLayoutPanel
    {
        public RibbonGallery()
            : base()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Allows BackColor to be set to a transparent or partly transparent colour, which
            // WinForms otherwise rejects for a control.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.Margin = new Padding(1);
            this.Padding = new Padding(1);

            Size = new Size(100, 50);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // Width - 1 and Height - 1 keep the right and bottom edges of the one-pixel border
            // inside the client area.
            var rect = new Rectangle(0, 0, Width - 1, Height -1);

            switch (Valdavan.UI.RibbonControl.ColorScheme)
            {
                case Valdavan.UI.ColorScheme.Blue:
                    // Clear fills the whole surface first, so the border drawn next stays on top
                    // of it.
                    e.Graphics.Clear(Color.FromArgb(212, 230, 248));
                    using (var pen = new Pen(Color.FromArgb(185, 208, 237)))
                        e.Graphics.DrawRectangle(pen, rect);
                    break;
                case Valdavan.UI.ColorScheme.Gray:
                    e.Graphics.Clear(Color.FromArgb(218, 226, 226));
                    using (var pen = new Pen(Color.FromArgb(172, 172, 172)))
                        e.Graphics.DrawRectangle(pen, rect);
                    break;
                case Valdavan.UI.ColorScheme.Custom:
                    e.Graphics.Clear(RibbonControl.GetColor(1.031));
                    using (var pen = new Pen(RibbonControl.GetColor(0.946)))
                        e.Graphics.DrawRectangle(pen, rect);
                    break;
                default:
                    break;
            }
        }
    }
}
