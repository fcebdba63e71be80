/*
 * Shows a fixed 60x60 dial for choosing an angle: a circle, a pointer from its centre and a
 * translucent pie slice from the right-hand axis to the pointer. Pressing the left button inside
 * the circle and dragging, or clicking inside it, turns the mouse position into whole degrees and
 * stores it through Value, whose setter rebuilds the pointer and pie and invalidates. While
 * dragging, a tooltip shows Value in the Degree, Radiant and Grad units, and it is removed on
 * mouse up.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Valdavan.UI.IxtaTiaUIControls
{
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Der Winkel.")]
    internal sealed class IxtaTiaRotationControl : UserControl
    {
        #region Member
        public IxtaTiaRotAngle Value
        {
            set
            {
                _Value = value;
                RotatePointer(_Value.DEG);
            }
            get { return _Value; }
        }
        #endregion
        #region Private
        private const int Radius = 25;
        private const int CapSize = 6;
        /// <summary>
        /// Equals CircleMiddle.X - Radius (30 - 25) at the fixed width, so the pie's box lines up
        /// with the circle.
        /// </summary>
        private const int Distance = 5;
        private IxtaTiaRotAngle _Value = new IxtaTiaRotAngle();
        private Point CircleMiddle;
        private SolidBrush Brush;
        private SolidBrush PieBrush;
        private Pen Pen;
        /// <summary>
        /// True only between a left press inside the circle and the next mouse up.
        /// </summary>
        private Boolean CanRotate;
        private MouseButtons MouseDownButton;
        /// <summary>
        /// Last pointer position, read by OnClick because its EventArgs has no coordinates.
        /// </summary>
        private Point MouseMovePoint;
        private System.Windows.Forms.ToolTip toolTip;
        private GraphicsPath Circle = new GraphicsPath();
        private GraphicsPath Cap = new GraphicsPath();
        private GraphicsPath Pointer = new GraphicsPath();
        private GraphicsPath Pie = new GraphicsPath();
        #endregion
        public IxtaTiaRotationControl()
        {
            InitializeComponents();
        }
        public IxtaTiaRotationControl(float angle)
        {
            InitializeComponents();
            Value = (IxtaTiaRotAngle)angle;
        }
        public IxtaTiaRotationControl(EAngleMeasure ValMeasure, float Value)
        {
            InitializeComponents();
            SetValue(ValMeasure, Value);
        }
        private void InitializeComponents()
        {
            toolTip = new System.Windows.Forms.ToolTip();
            toolTip.ShowAlways = true;
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            // The fixed-size styles and the resize overrides below pin the control at 60x60, which
            // CircleMiddle and the paths rely on.
            SetStyle(ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.FixedWidth, true);
            BackColor = SystemColors.Control;
            Size = new Size(60, 60);
            Brush = new SolidBrush(SystemColors.ControlDarkDark);
            PieBrush = new SolidBrush(Color.FromArgb(50, SystemColors.ControlDarkDark));
            Pen = new Pen(Brush, 3);
            // Centre is (30, 30); Circle and Cap are built only here.
            CircleMiddle = new Point(Width / 2, Height / 2);
            Circle.AddEllipse(CircleMiddle.X - Radius, CircleMiddle.Y - Radius, Radius * 2, Radius * 2);
            Cap.AddEllipse(CircleMiddle.X - CapSize, CircleMiddle.Y - CapSize, CapSize * 2, CapSize * 2);
            RotatePointer((float)Value);
        }
        /// <summary>
        /// Any resize is set back to 60x60; setting the same size again causes no further change.
        /// </summary>
        protected override void OnResize(EventArgs e) { Size = new Size(60, 60); }
        protected override void OnSizeChanged(EventArgs e) { Size = new Size(60, 60); }
        private void SetValue(int PosX, int PosY)
        {
            // Screen y grows downward, so y is flipped to get a counter-clockwise angle from the
            // right-hand axis: (30, 5) gives 90, (55, 30) gives 0 and (30, 55) gives -90; Atan2
            // keeps results in -180..180, and Round makes them whole degrees.
            PosY = CircleMiddle.Y - PosY;
            PosX -= CircleMiddle.X;
            Value = (IxtaTiaRotAngle)(float)Math.Round(Math.Atan2(PosY, PosX) * 180 / Math.PI);
        }
        private void RotatePointer(float angle)
        {
            // Negates the angle, since positive GDI+ angles turn clockwise on screen.
            angle -= angle * 2;
            Matrix RotMatrix = new Matrix();
            // The pointer is built pointing up, so adding 90 makes 0 point right; e.g. 90 gives a
            // turn of 0, and -90 gives a turn of 180, pointing down.
            RotMatrix.RotateAt(angle + 90, CircleMiddle, MatrixOrder.Append);
            Pie.Reset();
            // Sweeps by the negated angle from 0 (right), so the slice fills from the right-hand
            // axis to the pointer on whichever side it turned.
            Pie.AddPie(Distance, CircleMiddle.Y - Radius, Radius * 2, Radius * 2, 0, angle);
            Pointer.Reset();
            Pointer.AddLine(CircleMiddle, new Point(CircleMiddle.X, CircleMiddle.Y - Radius));
            Pointer.Transform(RotMatrix);
            RotMatrix.Dispose();
            Invalidate();
        }
        private Boolean IsVisible(int x, int y) { return Circle.IsVisible(x, y); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPath(PieBrush, Pie);
            e.Graphics.DrawPath(Pen, Circle);
            e.Graphics.FillPath(Brush, Cap);
            e.Graphics.DrawPath(Pen, Pointer);
        }
        #region Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MouseDownButton = e.Button;
            if (MouseDownButton == MouseButtons.Left)
            {
                // A left press outside the circle leaves CanRotate false, so dragging does
                // nothing.
                CanRotate = IsVisible(e.X, e.Y);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            CanRotate = false;
            toolTip.RemoveAll();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseMovePoint = new Point(e.X, e.Y);
            Cursor = IsVisible(e.X, e.Y) | CanRotate ? Cursors.Hand : Cursors.Default;
            if (CanRotate)
            {
                SetValue(e.X, e.Y);
                // Refreshed on every move while dragging.
                toolTip.SetToolTip(this, ToolTip());
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // MouseDownButton limits this to left clicks; the position is the last move point.
            if (MouseDownButton == MouseButtons.Left && IsVisible(MouseMovePoint.X, MouseMovePoint.Y))
            {
                SetValue(MouseMovePoint.X, MouseMovePoint.Y);
            }
        }
        #endregion
        #region Methods
        public override String ToString()
        {
            return Value.ToString();
        }
        public String ToString(EAngleMeasure Measure)
        {
            return Value.ToString(Measure);
        }
        private String ToolTip()
        {
            return String.Format("{0}\n{1}\n{2}", ToString(EAngleMeasure.Degree), ToString(EAngleMeasure.Radiant), ToString(EAngleMeasure.Grad));
        }

        /// <summary>
        /// Setzt den Messwert für die angegebene Einheit.
        /// </summary>
        /// <param name="ValMeasure">Die Winkeleinheit.</param>
        /// <param name="value">Der Winkel als Gleitkommazahl.</param>
        public void SetValue(EAngleMeasure ValMeasure, float value)
        {
            // Goes through the Value setter, so the dial redraws.
            Value = new IxtaTiaRotAngle(ValMeasure, value);
        }

        /// <summary>
        /// Gibt den Winkel in der angegebenen Messeinheit zurück.
        /// </summary>
        /// <param name="ValMeasure">Die Winkeleinheit.</param>
        /// <returns>Der Wert in der angegebenen Einheit.</returns>
        public float GetValue(EAngleMeasure ValMeasure, float value)
        {
            return Value.GetValue(ValMeasure, value);
        }
        #endregion
    }
}
