/*
 * Shows a TabPage that paints its own background as a rounded ribbon panel in the colors of the
 * static RibbonControl.ColorScheme. The constructor turns on user painting and double buffering,
 * so OnPaint draws the whole page itself. On each paint it clears to a back color, fills a rounded
 * rectangle with a four-stop vertical gradient, outlines it, and then draws a one-pixel-inset
 * highlight border that fades diagonally to transparent. The Blue and Gray schemes use fixed
 * colors, while Custom derives every shade from RibbonControl.Color and RibbonControl.GetColor.
 * For a ColorScheme value other than these three, OnPaint draws nothing.
 */
#pragma warning disable 0169, 1591, 1574
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Text;
using System.Windows.Forms.Design;
namespace Valdavan.UI {
    #region RIBBONTAB
    [Designer(typeof(RibbonTabDesigner))]
    class RibbonTab : TabPage {
        public RibbonTab() {
            // No flicker
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // The gradient depends on the page size, so the whole page must repaint on every
            // resize.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e) {
            // These quality settings apply to all of the drawing below for this paint.
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            switch (RibbonControl.ColorScheme)
            {
                case ColorScheme.Blue:
                    #region Blue
                    // The clear color stays visible in the corners outside the rounded rectangle.
                    e.Graphics.Clear(Color.FromArgb(191, 219, 255));

                    // Width-1 and Height-1 keep the outline's right and bottom edges inside the
                    // client area.
                    Rectangle bluerect = new Rectangle(0, 0, Width - 1, Height - 1);

                    Color[] bluecolors = new Color[] { 
                        Color.FromArgb(225, 234, 245), 
                        Color.FromArgb(209, 223, 240), 
                        Color.FromArgb(199, 216, 237), 
                        Color.FromArgb(231, 242, 255)};

                    // The two stops at 0.2 make a hard edge: the top 20% blends from the first
                    // color to the second, then the color jumps to the third and blends into the
                    // fourth at the bottom, so a 100-pixel page has its edge about 20 pixels down.
                    float[] bluepos = new float[] { 0, 0.2f, 0.2f, 1f };

                    ColorBlend bluecb = new ColorBlend();
                    bluecb.Colors = bluecolors;
                    bluecb.Positions = bluepos;

                    // The Transparent end colors are replaced by InterpolationColors, which sets
                    // the real stops.
                    LinearGradientBrush bluelb = new LinearGradientBrush(
                        bluerect, Color.Transparent,
                        Color.Transparent, LinearGradientMode.Vertical);
                    bluelb.InterpolationColors = bluecb;
                    RibbonControl.FillRoundRectangle(e.Graphics, bluelb, bluerect, 3);
                    bluelb.Dispose();

                    using (Pen bluepen = new Pen(Color.FromArgb(141, 178, 227)))
                        RibbonControl.DrawRoundRectangle(e.Graphics, bluepen, bluerect, 3);
                    // Insets the rectangle by one pixel on each side, e.g. 0,0,199,99 becomes
                    // 1,1,197,97, so the highlight sits just inside the outline.
                    bluerect.Offset(1, 1);
                    bluerect.Width -= 2;
                    bluerect.Height -= 2;
                    // Starts at a light color at the top-left and fades to transparent toward the
                    // bottom-right.
                    using (LinearGradientBrush bluehl = new LinearGradientBrush(
                        bluerect, Color.FromArgb(231, 239, 248),
                        Color.Transparent, LinearGradientMode.ForwardDiagonal))
                    using (Pen bluehlpen = new Pen(bluehl))
                        RibbonControl.DrawRoundRectangle(e.Graphics, bluehlpen, bluerect, 3);
                    #endregion
                    break;
                case ColorScheme.Gray:
                    #region Gray
                    // Same layout as Blue with gray shades and a dark gray clear color.
                    e.Graphics.Clear(Color.FromArgb(83, 83, 83));

                    Rectangle grayrect = new Rectangle(0, 0, Width - 1, Height - 1);

                    Color[] graycolors = new Color[] { 
                        Color.FromArgb(210, 214, 221), 
                        Color.FromArgb(193, 198, 207), 
                        Color.FromArgb(180, 187, 197), 
                        Color.FromArgb(231, 240, 241)};

                    float[] graypos = new float[] { 0, 0.2f, 0.2f, 1f };

                    ColorBlend graycb = new ColorBlend();
                    graycb.Colors = graycolors;
                    graycb.Positions = graypos;

                    LinearGradientBrush graylb = new LinearGradientBrush(
                        grayrect, Color.Transparent,
                        Color.Transparent, LinearGradientMode.Vertical);
                    graylb.InterpolationColors = graycb;
                    RibbonControl.FillRoundRectangle(e.Graphics, graylb, grayrect, 3);
                    graylb.Dispose();

                    using (Pen graypen = new Pen(Color.FromArgb(190, 190, 190)))
                        RibbonControl.DrawRoundRectangle(e.Graphics, graypen, grayrect, 3);
                    grayrect.Offset(1, 1);
                    grayrect.Width -= 2;
                    grayrect.Height -= 2;
                    using (LinearGradientBrush grayhl = new LinearGradientBrush(
                        grayrect, Color.FromArgb(231, 233, 237),
                        Color.Transparent, LinearGradientMode.ForwardDiagonal))
                    using (Pen grayhlpen = new Pen(grayhl))
                        RibbonControl.DrawRoundRectangle(e.Graphics, grayhlpen, grayrect, 3);
                    #endregion
                    break;
                case ColorScheme.Custom:
                    #region Custom
                    // Custom takes its clear color from RibbonControl.Color.
                    e.Graphics.Clear(RibbonControl.Color);

                    Rectangle colorrect = new Rectangle(0, 0, Width - 1, Height - 1);

                    // GetColor factors take the place of the fixed colors, with the stops in the
                    // same order as in Blue and Gray.
                    Color[] colorcolors = new Color[] { 
                        RibbonControl.GetColor(1.025), 
                        RibbonControl.GetColor(1), 
                        RibbonControl.GetColor(0.975), 
                        RibbonControl.GetColor(1.075)};

                    float[] colorpos = new float[] { 0, 0.2f, 0.2f, 1f };

                    ColorBlend colorcb = new ColorBlend();
                    colorcb.Colors = colorcolors;
                    colorcb.Positions = colorpos;

                    LinearGradientBrush colorlb = new LinearGradientBrush(
                        colorrect, Color.Transparent,
                        Color.Transparent, LinearGradientMode.Vertical);
                    colorlb.InterpolationColors = colorcb;
                    RibbonControl.FillRoundRectangle(e.Graphics, colorlb, colorrect, 3);
                    colorlb.Dispose();

                    // The outline uses factor 0.75 and the inner highlight below uses 1.05.
                    using (Pen colorpen = new Pen(RibbonControl.GetColor(0.75)))
                        RibbonControl.DrawRoundRectangle(e.Graphics, colorpen, colorrect, 3);
                    colorrect.Offset(1, 1);
                    colorrect.Width -= 2;
                    colorrect.Height -= 2;
                    using (LinearGradientBrush colorhl = new LinearGradientBrush(
                        colorrect, RibbonControl.GetColor(1.05),
                        Color.Transparent, LinearGradientMode.ForwardDiagonal))
                    using (Pen colorhlpen = new Pen(colorhl))
                        RibbonControl.DrawRoundRectangle(e.Graphics, colorhlpen, colorrect, 3);
                    #endregion
                    break;
            }
        }
    }
    #endregion
}
