using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaUIControls.Design
{
    internal class IxtaTiaSpiral : Control
    {
        // Point array used for drawing:
        private PointF[] pt;

        private Timer tmr;

        private float angl = 0;

        public IxtaTiaSpiral()
            : base()
        {
            SetStyle(ControlStyles.UserPaint
                   | ControlStyles.ResizeRedraw
                   | ControlStyles.AllPaintingInWmPaint
                   | ControlStyles.DoubleBuffer, true);
            Spiralize();
            tmr = new Timer();
            tmr.Interval = 10;
            tmr.Tick += new System.EventHandler(tmr_Tick);
            tmr.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tmr.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the array with points
        /// </summary>
        private void Spiralize()
        {
            pt = new PointF[64];
            // Point i sits at radius i and advances a quarter turn per index. That puts every
            // point on an axis: 1 gives (1,0), 2 gives (0,-2), 3 gives (-3,0).
            for (var i = 0; i < pt.Length; i++) pt[i] = GetPoint(i);
        }

        private PointF GetPoint(float i)
        {
            return new PointF(
                    (float)System.Math.Sin(System.Math.PI * i / 2.0) * i,
                    (float)System.Math.Cos(System.Math.PI * i / 2.0) * i);
        }

        /// <summary>
        /// Returns the radius of the spiral
        /// </summary>
        /// <returns></returns>
        private float GetRadius()
        {
            return pt.Length; // the extreme point...
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Create and setup a matrix for transformation...
            var mat = new Matrix();
            // Rotation is applied first, about the spiral's own origin, and only then moved to the
            // control centre. Reversing the order would swing the spiral around the control's
            // top-left corner.
            mat.Rotate(angl); // transformate to the current rotation
            mat.Translate(Width / 2f, Height / 2f, MatrixOrder.Append); // transformate to the center of "this"
            e.Graphics.Transform = mat; // apply transformation set to the graphics object
            mat.Dispose(); // the graphics object keeps its own copy
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias; // smooth the shape
            // Tension 0.8275 rounds the axis-aligned points into a smooth spiral. With Length - 2
            // segments the curve stops short of the last point.
            e.Graphics.DrawCurve(Pens.Black, pt, 0, pt.Length - 2, 0.8275f);
        }

        private void tmr_Tick(object sender, System.EventArgs e)
        {
            if (DesignMode) tmr.Stop(); // Prevents the component from crashing the IDE since Timer will keep 'tmr_Tick' methods alive

            // Each tick adds 40 degrees, so one full turn takes 9 ticks. The modulo keeps angl
            // within 0..360.
            angl = (angl + 40f) % 360f;

            Refresh();
        }
    }
}
