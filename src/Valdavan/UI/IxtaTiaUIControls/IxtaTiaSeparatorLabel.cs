/*
 * Draws its text in the ActiveCaption color, with a horizontal rule through the text's vertical
 * center on each side that has no text against it. Left-aligned text gets a rule on its right,
 * right-aligned text one on its left, and centered text one on both sides. Each alignment change
 * rebuilds one StringFormat, which both painting and measuring use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaUIControls
{
    internal class IxtaTiaSeparatorLabel : Control
    {
        #region Fields

        private StringFormat _fmt;
        private ContentAlignment _align = ContentAlignment.MiddleCenter;

        #endregion

        #region Methods

        private void InitStringFormat()
        {
            if (_fmt == null)
            {
                _fmt = new StringFormat();
                _fmt.Trimming = StringTrimming.None;
            }
            // Maps one ContentAlignment flag to two StringAlignment values. The row is 0 for top
            // flags (0x00F), 1 for middle (0x0F0) and 2 for bottom (0xF00). Shifting right by 4*row+1
            // leaves 0, 1 or 2 for left, center or right; for example, MiddleRight 64 >> 5 = 2,
            // which is Far. Only single-flag values map correctly.
            int flag = (int)_align;
            int row = ((flag & 0xf) != 0 ? 0 : ((flag & 0xf0) != 0 ? 1 : 2));
            _fmt.Alignment = (StringAlignment)(flag >> row * 4 + 1);
            _fmt.LineAlignment = (StringAlignment)row;
        }

        #endregion

        #region Constructors

        public IxtaTiaSeparatorLabel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            InitStringFormat();
        }

        #endregion

        #region Methods

        private RectangleF GetStringBounds(Graphics gr)
        {
            // The measured string has a bar at each end, so spaces at the edges count and empty
            // text still has a height. The box is therefore a little wider than the drawn text.
            string strText = "|" + (this.Text == null ? " " : this.Text) + "|";
            RectangleF rcResult = RectangleF.Empty;
            // A copy is used so that setting measurable ranges does not alter the format used for
            // drawing.
            using (StringFormat format = new StringFormat(_fmt))
            {
                format.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, strText.Length) });
                rcResult = gr.MeasureCharacterRanges(strText, this.Font, this.ClientRectangle, format)[0].GetBounds(gr);
            }
            return rcResult;
        }

        #endregion

        #region Properties

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlignment {get {return _align;}set {_align = value;InitStringFormat();Refresh();}}
        #endregion

        #region Delegates

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.DrawString(this.Text, this.Font, SystemBrushes.ActiveCaption, this.ClientRectangle, _fmt);

            RectangleF rcStringBounds = GetStringBounds(e.Graphics);
            float fCenter = rcStringBounds.Y + rcStringBounds.Height / 2;

            // Near text gets no rule on its left, and Far text gets no rule on its right. Each
            // rule stops one pixel outside the measured box.
            if (_fmt.Alignment != StringAlignment.Near)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, fCenter, rcStringBounds.X - 1, fCenter);
            }

            if (_fmt.Alignment != StringAlignment.Far)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, this.Width, fCenter, rcStringBounds.Right + 1, fCenter);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Refresh();
        }

        #endregion
    }
}
