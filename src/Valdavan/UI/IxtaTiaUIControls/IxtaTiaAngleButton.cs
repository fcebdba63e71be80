/*
 * A dial that draws a pointer inside a fixed 38-by-38 circle, whatever the control's size, and
 * lets the user aim it with the mouse. Pressing, or dragging with a button held, sends the cursor
 * position to CalcAngle. CalcAngle stores the new angle, raises AngleChanged only when the angle
 * changed, and always repaints. Winkel reads and writes the same angle in whole degrees.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace Valdavan.UI.IxtaTiaUIControls
{
    internal class IxtaTiaAngleButton : Control
    {
        private AngleChangedEventHandler _angleChanged;

        private float _angle = (float)Math.PI;

        /// <summary>
        /// These are static, so every instance shares these pens and the brush.
        /// </summary>
        private static Pen _pndge = new Pen(Color.FromArgb(60, 78, 121), 1.5f);
        private static Pen _pnshad = new Pen(new LinearGradientBrush(new Point(0, 0), new Point(0, 38), Color.White, Color.FromArgb(0xe6, 0xe5, 0xe0)), 3);

        private static SolidBrush _sld = new SolidBrush(Color.FromArgb(0xf3, 0xf2, 0xef));

        public IxtaTiaAngleButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(_sld, 1, 1, 36, 36);
            e.Graphics.DrawEllipse(_pndge, 0, 0, 38, 38);

            e.Graphics.DrawEllipse(_pnshad, (float)(1 + 1), (float)(1 + 1), (float)(38 - 2 * 2), (float)(38 - 2 * 2));
            e.Graphics.FillEllipse(Brushes.Black, 17.5f, 17.5f, 3, 3);

            e.Graphics.DrawLine(Pens.Black, new PointF(19 + (float)Math.Sin(_angle) * 17.5f, 19 + (float)Math.Cos(_angle) * 17.5f), new PointF(19f, 19f));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CalcAngle(e.X, e.Y);
        }

        private void CalcAngle(double x, double y)
        {
            float oldAngle = _angle;

            // The arguments go in as (dx, dy), which matches the sin and cos used in OnPaint, so
            // the pointer lands on the line from the centre to the cursor: 0 points down and ±π
            // points up.
            _angle = (float)Math.Atan2(x - 19, y - 19);

            if (oldAngle != _angle && _angleChanged != null) _angleChanged(this);
            Refresh();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A Button value of None means no button is held, so plain hovering does not turn the
            // dial.
            if (e.Button == 0)
                return;

            CalcAngle(e.X, e.Y);
        }

        [DefaultValue(0)]
        public int Winkel
        {
            // Maps the angle to degrees clockwise from the top: π gives 0, π/2 (right) gives 90, 0
            // (down) gives 180 and -π gives 360. The int cast truncates.
            get { return 180 - (int)(180 * _angle / Math.PI); }
            set
            {
                // Clamps to 0..360 and reverses the getter's mapping. Because it writes the field
                // directly, AngleChanged is not raised.
                _angle = (float)Math.PI * (180 - Math.Max(0, Math.Min(360, value))) / 180f;
                Refresh();
            }
        }

        public event AngleChangedEventHandler AngleChanged
        {
            add
            {
                _angleChanged = (AngleChangedEventHandler)Delegate.Combine(_angleChanged, value);
            }
            remove
            {
                _angleChanged = (AngleChangedEventHandler)Delegate.Remove(_angleChanged, value);
            }
        }
    }
}
