/*
 * Windows Forms control for editing a color gradient built from color stops. It owns a
 * ColorPositionCollection, which calls Reload after each change. Reload rebuilds the ColorBlend
 * that both the painting brush and PosCol read, then repaints and raises Changed. Stops are drawn
 * as 9-pixel markers. Left-drag moves the selected stop, right-click removes a stop while more
 * than two remain, and double-click adds a stop colored like the gradient at that point.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Valdavan.UI.IxtaTiaUIControls.Colors;

namespace PriraFen.Controls
{
	/// <summary>
	/// This control is used to select a colorgradient
	/// </summary>
	[DefaultEvent("Changed")]
	public class GradientSelect: Control
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public GradientSelect()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			// The collection starts with white at 0 and transparent at 1 without calling Reload,
			// so the first blend is built here.
			this._coll = new ColorPositionCollection(this);
			this._bln = this._coll.ToColorBlend();
			this._lbrs.InterpolationColors = this._bln;
		}

		/// <summary>
		/// Hit-tests the markers in index order, and the first match wins. If nothing is hit, _sel
		/// is -1 and _diffpt is measured from the last marker tested.
		/// </summary>
		private void SetSel(int x, int y)
		{
			Rectangle rc = Rectangle.Empty;
			this._sel = -1;
			for(int i = 0;i < this._coll.Count; i++)
			{
				rc = this.GetScreen(this._coll[i]._position);
				if(rc.Contains(x, y)) { this._sel = i; break; }
			}
			this._diffpt = new Point(x - rc.X, y - rc.Y);
		}

		/// <summary>
		/// Maps a pixel x to a 0..1 position over a track Width - 12 wide. For Width 112, x 51
		/// gives 50 / 100 = 0.5. Width 12 returns 0 so the division never sees zero.
		/// </summary>
		private float GetMath(int screen)
		{
			if(this.Width == 12) { return 0;  }
			return Math.Max(0,Math.Min(1,(float)(screen - 1) / (float)(this.Width - 12)));
		}

		/// <summary>
		/// Inverse of GetMath: with Width 112, position 0.5 gives a marker whose left edge is at 1
		/// + 50 = 51, 9 pixels wide.
		/// </summary>
		private Rectangle GetScreen(float math)
		{
			return new Rectangle(1 + (int)(math * (this.Width - 12)), 1, 9, this.Height - 3);
		}

		/// <summary>
		/// Uses the first blend segment that contains pos and interpolates within it. Two stops at
		/// the same position make the fraction 0/0 (NaN), which Blend turns into the segment's
		/// first color.
		/// </summary>
		private Color PosCol(float pos)
		{
			for(int i = 0;i < this._bln.Colors.Length - 1;i++)
			{
				float f1 = this._bln.Positions[i];
				float f2 = this._bln.Positions[i + 1];
				if(pos >= f1 && pos <= f2) 
				{
					Color c1 = this._bln.Colors[i];
					Color c2 = this._bln.Colors[i + 1];
					return Blend(c1, c2, (pos - f1) / (f2 - f1));
				}
			}
			return Color.Transparent;
		}

		/// <summary>
		/// Interpolates each channel linearly, truncating toward zero. For alpha from 255 to 0 at
		/// sc 0.5: 255 + (int)(-127.5) = 128.
		/// </summary>
		private static Color Blend(Color c1, Color c2, float sc)
		{
			if(float.IsNaN(sc) || float.IsInfinity(sc)) { sc = 0; }
			sc = Math.Max(0f, Math.Min(sc, 1f));
			return Color.FromArgb(
				c1.A + (int)(sc * (c2.A - c1.A)),
				c1.R + (int)(sc * (c2.R - c1.R)),
				c1.G + (int)(sc * (c2.G - c1.G)),
				c1.B + (int)(sc * (c2.B - c1.B)) );
		}

		/// <summary>
		/// Picks the highlight color for the selected marker from the red channel alone.
		/// </summary>
		private static Color MContrast(Color val)
		{
			if(val.R <= 128) { return Color.Red; }
			return Color.Blue;
		}

		#region Überschriebene Methoden
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Rectangle rc = this.ClientRectangle;
			// Shrinking by one pixel keeps the border rectangle inside the client area.
			rc.Width -= 1; rc.Height -= 1;
			if(rc.Width < 1 || rc.Height < 1) { return; }
			// The checker pattern underneath shows transparent parts of the gradient.
			e.Graphics.FillRectangle(Valdavan.UI.IxtaTiaUIControls.Colors.IxtaTiaColorUtility.CheckerBrush, rc);
			// The brush spans only x 0 to 1, so scaling x by the width stretches it across the
			// bar.
			this._lbrs.Transform = new System.Drawing.Drawing2D.Matrix((float)rc.Width, 0, 0, 1, 0, 0);
			e.Graphics.FillRectangle(this._lbrs, rc);
			if(this._mousein) { e.Graphics.DrawRectangle(Pens.Navy, rc); }
			for(int i = 0;i < this._coll.Count;i++)
			{					
				if(this._sel == i) 
				{ 
					this._pen.Color = MContrast(this._coll[i]._color);
					e.Graphics.DrawRectangle(this._pen, this.GetScreen(this._coll[i]._position)); 
					// Restores the semi-transparent black pen used for the unselected markers.
					this._pen.Color = Color.FromArgb(128, 0, 0, 0);
				}
				else { e.Graphics.DrawRectangle(this._pen, this.GetScreen(this._coll[i]._position)); }
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			this._mousein = true;
			this.Refresh();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			this._mousein = false;
			this.Refresh();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			Point p = this.PointToClient(MousePosition);
			float f = this.GetMath(p.X);
			// The new stop takes the gradient's current color at that point. Add reloads before
			// the new stop, always the last index, is selected.
			this._coll.Add(new ColorPosition(f, this.PosCol(f)));
			this._sel = this._coll.Count - 1;
			if(this.SelectionChanged != null) { this.SelectionChanged(this); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Select();
			int old = this._sel;
			this.SetSel(e.X, e.Y);
			// Removal keeps at least two stops. The selection then falls to the stop now at that
			// index, or to the last stop.
			if(e.Button == MouseButtons.Right && this._sel != -1 && this._coll.Count > 2)
			{
				this._coll.RemoveAt(this._sel);
				this._sel = Math.Min(this._coll.Count - 1, this._sel);
			}
			if(old != this._sel) { this.Refresh(); if(this.SelectionChanged != null) { this.SelectionChanged(this); } }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{	
			if(e.Button != MouseButtons.Left || this._sel == -1) { return; }
			ColorPosition p = this._coll[this._sel];
			// Subtracting the grab offset keeps the point first clicked under the cursor. The
			// struct is copied, changed and written back through the indexer, which reloads.
			p._position = this.GetMath(e.X - this._diffpt.X);
			this._coll[this._sel] = p;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) { this._lbrs.Dispose(); this._sbrs.Dispose(); this._pen.Dispose(); }
			base.Dispose (disposing);
		}
		#endregion

		/// <summary>
		/// Creates a new table of colors.
		/// </summary>
		public Color[] CreateTable(int num)
		{
			if(num < 1) { return null; }
			Color[] ca = new Color[num];
			float curr = 0f;
			// Samples at i / num, so 1.0 itself is never sampled; num 4 gives 0, 0.25, 0.5 and
			// 0.75.
			float step = 1f / num;
			for(int i = 0;i < num; i++, curr += step) { ca[i] = this.PosCol(curr); }
			return ca;
		}

		internal void Reload()
		{
			// _bln is assigned before Refresh because OnPaint and PosCol read it.
			this._lbrs.InterpolationColors = this._bln = this._coll.ToColorBlend();
			this.Refresh();
			if(this.Changed != null) { this.Changed(this); }
		}

		/// <summary>
		/// Indicates all colorvalues and positions.
		/// </summary>
		[Browsable(false)]
		public ColorPositionCollection Items
		{
			get { return this._coll; }
		}
		
		/// <summary>
		/// Gets or sets the selected ColorPosition-value
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColorPosition Selected
		{
			get 
			{
				if(this._sel != -1) { return this._coll[this._sel]; }
				return ColorPosition.Empty;
			}
			set
			{ 
				// Ignored when no stop is selected.
				if(this._sel == -1) { return; }
				this._coll[this._sel] = value; 
				this.Reload();
			}
		}

		/// <summary>
		/// Gets or sets the selected item via index. -1 means, that nothing is selected.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return this._sel; }
			set
			{ 
				int old = this._sel;
				// Clamped to -1..Count - 1: with 3 stops, 10 becomes 2 and -5 becomes -1.
				// SelectionChanged is not raised here.
				this._sel = Math.Max(-1, Math.Min(this._coll.Count - 1, value)); 
				if(old != this._sel) { this.Refresh(); }
			}
		}

		/// <summary>
		/// Occures every time the selected item changes.
		/// </summary>
		public event GradiendSelectEventHandler SelectionChanged;
		/// <summary>
		/// Occures every time any item is changed.
		/// </summary>
		public event GradiendSelectEventHandler Changed;

		/// <summary>
		/// A one-pixel-long horizontal brush that OnPaint stretches to the bar's width.
		/// </summary>
		private LinearGradientBrush _lbrs = new LinearGradientBrush(new Point(0,0), new Point(1, 0), Color.White, Color.Transparent);
		private SolidBrush _sbrs = new SolidBrush(Color.Black);
		private Pen _pen = new Pen((Color.FromArgb(128, 0, 0, 0)));

		/// <summary>
		/// Offset of the mouse from the grabbed marker's left edge, set by SetSel.
		/// </summary>
		private Point _diffpt;

		private ColorPositionCollection _coll;
		private System.Drawing.Drawing2D.ColorBlend _bln;
		private int _sel = -1;
		private bool _mousein;
	}
}
