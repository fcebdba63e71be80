/*
 * Paints a splitter with a raised look: dark outer lines, a white half and a light grey half split
 * by a pale middle line, and a short grip of parallel lines at the centre. Dock decides the
 * orientation, and size changes keep the thickness odd so the middle line sits exactly centred.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Valdavan.UI.IxtaTiaUIControls.Design
{
    internal class IxtaTiaSpecialSplitter : Splitter
    {
        /// <summary>
        /// 0 outer borders, 1 middle line, 2 grip lines.
        /// </summary>
        private static Pen[] _pens = new Pen[]
        {
            new Pen(Color.FromArgb(133,135,140)),
            new Pen(Color.FromArgb(220,233,228)),
            new Pen(Color.FromArgb(167,166,170))
        };
        private static SolidBrush[] _brs = new SolidBrush[]
        {
            new SolidBrush(Color.FromArgb(255,255,255)),
            new SolidBrush(Color.FromArgb(235,233,237))
        };
        
        public IxtaTiaSpecialSplitter()
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }
        private bool Vertical
        {
            get { return this.Dock==DockStyle.Right || this.Dock==DockStyle.Left; }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Vertical)
            {
                int w = this.Width - 1;
                // An even thickness loses one pixel: Width 6 gives w 5 and becomes 5; the
                // resulting size change sees w 4 and leaves it.
                if (w % 2 != 0)
                    this.Width = w - w % 2 + 1;
            }
            else
            {
                int h = this.Height - 1;
                if (h % 2 != 0)
                    this.Height = h - h % 2 + 1;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            int mid, from, i;
            if (Vertical) //Zeichnet den vertikalen Splitter
            {
                // With Width 5, mid is 2: border at 0, white at 1, middle line at 2, grey at 3,
                // and the right border drawn over column 4.
                mid = (this.Width - 1) / 2;
                e.Graphics.DrawLine(_pens[0], 0, 0, 0, this.Height);
                e.Graphics.FillRectangle(_brs[0], 1, 0, mid - 1, this.Height);
                e.Graphics.DrawLine(_pens[1], mid, 0, mid, this.Height);
                e.Graphics.FillRectangle(_brs[1], mid + 1, 0, this.Width - mid, this.Height);
                e.Graphics.DrawLine(_pens[0], this.Width - 1, 0, this.Width - 1, this.Height);
                // A 16-pixel grip centred along the bar, one line on each even column from 2 up to
                // before the right border.
                from = this.Height / 2 - 8;
                for (i = 2; i < this.Width - 1; i += 2)
                {
                    e.Graphics.DrawLine(_pens[2], i, from, i, from + 16);
                }
            }
            else //Zeichnet den horizonatlen Splitter
            {
                // Same layout turned 90 degrees, with Height as the thickness and Width setting
                // the grip position.
                mid = (this.Height - 1) / 2;
                e.Graphics.DrawLine(_pens[0], 0, 0, this.Width, 0);
                e.Graphics.FillRectangle(_brs[0], 0, 1, this.Width, mid - 1);
                e.Graphics.DrawLine(_pens[1], 0, mid, this.Width, mid);
                e.Graphics.FillRectangle(_brs[1], 0, mid + 1, this.Width, this.Height - mid);
                e.Graphics.DrawLine(_pens[0], 0, this.Height - 1, this.Width, this.Height - 1);
                from = this.Width / 2 - 8;
                for (i = 2; i < this.Height - 1; i += 2)
                {
                    e.Graphics.DrawLine(_pens[2], from, i, from + 16, i);
                }
            }
        }
        
    }
}
