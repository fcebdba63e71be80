/*
 * Lays out toolbars docked to one edge of a parent and paints the gradient they share. Each layout
 * pass does the following: it groups visible toolbars into lines by their preferred position
 * across the strip; it orders and spreads them along each line; it stacks the lines outward from
 * the border; it writes each line's center back into PreferredDockLocation; and it resizes the
 * strip across its edge to fit. One brush, scaled to the parent's width and offset by the strip's
 * position, paints both the strip and, through RenderBackground, any control placed on it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars
{
    /// <summary>
    /// Docking strip that stacks IxtaTiaToolBar children in rows along its edge. It paints one
    /// gradient that is shared with its toolbars and with other strips in the same parent.
    /// </summary>
    [ToolboxBitmap(typeof(IxtaTiaToolBarHome), "IxtaTiaToolBarHome.bmp"), Designer(typeof(IxtaTiaToolBarHomeDesigner))]
    public class IxtaTiaToolBarHome : Control
	{
		private IxtaTiaToolBarDockManager _dockman;
		/// <summary>
		/// True until the handle is created or ResetSuspend runs. While it is true, ContentLayout
		/// returns without moving anything.
		/// </summary>
		private bool _suspend;

		private LinearGradientBrush _brs1 = new LinearGradientBrush(
			new Point(0,0), new Point(1,0), Color.FromArgb(158,190,245), Color.FromArgb(195,218,249));

		private int minsize = 20;
		private int border = 2;

		public IxtaTiaToolBarHome()
		{
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			_suspend = true;
		}

		/// <summary>
		/// Fills ctl with the gradient as if the strip showed through behind it. The brush is
		/// shifted by the horizontal screen offset between the two and shifted back afterwards,
		/// because the same brush paints the strip itself. Example: with the strip at screen x 100
		/// and ctl at 160, delta is -60, so ctl's x 0 shows the strip's x 60.
		/// </summary>
		public void RenderBackground(Control ctl, Graphics gr)
		{
			int delta = this.PointToScreen(Point.Empty).X;
			delta -= ctl.PointToScreen(Point.Empty).X;

			_brs1.TranslateTransform(delta, 0, MatrixOrder.Append);

			gr.FillRectangle(_brs1, ctl.ClientRectangle);

			_brs1.TranslateTransform(-delta, 0, MatrixOrder.Append);
		}

		[Browsable(false)]
		public bool Vertical
		{
			get {return Dock == DockStyle.Left || Dock == DockStyle.Right;}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			RemeasureBrush();
			Invalidate(true);
		}

		/// <summary>
		/// Stretches brush x 0..1 over the parent's width and moves it by -Left and -Top, so every
		/// strip in one parent shows a single continuous gradient. Math.Max keeps the scale
		/// nonzero, which keeps the matrix invertible, when the parent has no width.
		/// </summary>
		private void RemeasureBrush()
		{
			Control ctl = this.Parent;
			if (ctl != null)
			{
				_brs1.Transform = new Matrix(
					Math.Max(ctl.Width, 1), 0,
					0, 1,
					-this.Left, -this.Top);
			}
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new IxtaTiaToolBarCollection(this);
		}

		/// <summary>
		/// Refuses a control before it is in the collection, so a refused control never reaches a
		/// layout pass.
		/// </summary>
		private class IxtaTiaToolBarCollection : Control.ControlCollection
		{
			public IxtaTiaToolBarCollection(Control owner) : base(owner) {}

			public override void Add(Control value)
			{
				// This is an exact type test, so types derived from IxtaTiaToolBar are rejected too.
				// ContentLayout casts every child to IxtaTiaToolBar.
				if (value != null && value.GetType() != typeof(IxtaTiaToolBar))
					throw new ArgumentException("Only IxtaTiaToolBars can be added");
				base.Add(value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _brs1.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			// Fill is not supported, so the strip falls back to None.
			if (Dock == DockStyle.Fill) Dock = DockStyle.None;
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
			pevent.Graphics.FillRectangle(_brs1, this.ClientRectangle);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			_suspend = false;
			OnSizeChanged(EventArgs.Empty);
			ContentLayout();
		}

		public void ResetSuspend()
		{
			_suspend = false;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			this.ContentLayout();
		}

		private class IxtaTiaLine
		{
			public int Index;
			public int Size;
			public ArrayList Columns = new ArrayList();
            
			public IxtaTiaLine(int index)
			{Index = index;}

			public void AddColumn(IxtaTiaColumn col)
			{
				for (int i = 0; i < Columns.Count; i++)
				{
					if (((IxtaTiaColumn)Columns[i]).Position > col.Position)
					{
						Columns.Insert(i, col);
						return;
					}
				}
				this.Columns.Add(col);
			}

			/// <summary>
			/// Pushes each column forward until it starts one pixel past the end of the previous
			/// column; no column moves back. Example: columns at 10 (size 50) and 40 (size 30) end
			/// at 10 and 61.
			/// </summary>
			public void Distribute()
			{
				int delta = 0;
				foreach (IxtaTiaColumn col in this.Columns)
				{
					if (col.Position < delta) col.Position = delta;
					delta = col.Position + col.Size + 1;
				}
			}
		}

		private class IxtaTiaColumn
		{
			public int Position;
			public int Size;
			public IxtaTiaToolBar Ctl;

			public IxtaTiaColumn(int position, int size, IxtaTiaToolBar ctl)
			{
				Position = position;
				Size = size;
				Ctl = ctl;
			}
		}

		private void ContentLayout()
		{
			if (_suspend) return;
			this.SuspendLayout();

			SortedList sl = new SortedList();
			foreach (IxtaTiaToolBar ctl in this.Controls)
			{
				if (ctl.Visible)
				{
					int lineind = GetControlLine(ctl);
					IxtaTiaLine line = sl[lineind] as IxtaTiaLine;
					if (line == null)
					{
						line = new IxtaTiaLine(lineind);
						sl.Add(lineind, line);
					}
					line.AddColumn(new IxtaTiaColumn(
						this.GetControlPosition(ctl),
						this.GetControlSize(ctl),
						ctl));
					int size = this.GetControlLineSize(ctl);
					if (size > line.Size) line.Size = size;
				}
			}

			// Lines are stacked in key order with a one-pixel gap, so unused keys leave no space:
			// keys 1 and 4 become the first and second rows.
			int pos = border;
			for (int i = 0; i < sl.Count; i++)
			{
				IxtaTiaLine line = sl.GetByIndex(i) as IxtaTiaLine;
				if (line == null) continue;
				line.Distribute();

				foreach (IxtaTiaColumn col in line.Columns)
				{
					if (this.Vertical)
					{
						col.Ctl.Location = new Point(pos, col.Position);
						// Storing the row's center makes the next pass map this toolbar to the
						// same line. Its coordinate along the edge is kept.
						col.Ctl.PreferredDockLocation = new Point(pos + col.Ctl.Width / 2, col.Ctl.PreferredDockLocation.Y);
					}
					else
					{
						col.Ctl.Location = new Point(col.Position, pos);
						col.Ctl.PreferredDockLocation = new Point(col.Ctl.PreferredDockLocation.X, pos + col.Ctl.Height / 2);
					}
				}
				pos += line.Size + 1;
			}

			FitToContent();
			this.ResumeLayout();
			Update();
		}

		private int GetControlLineSize(IxtaTiaToolBar ctl)
		{
			if (this.Vertical) return ctl.Width;
			return ctl.Height;
		}
		
		private void FitToContent()
		{
			Size newsize = new Size(minsize, minsize);
			foreach (Control ctl in this.Controls)
			{
				if (ctl.Visible)
					newsize = new Size(Math.Max(newsize.Width, ctl.Left + ctl.Width), Math.Max(newsize.Height, ctl.Top + ctl.Height));
			}
			if (this.Vertical)
				this.Width = newsize.Width;
			else
				this.Height = newsize.Height;
			RemeasureBrush();
		}

		/// <summary>
		/// Turns the preferred coordinate across the edge into a sortable line key. Past the
		/// strip's far side the key is int.MaxValue; below zero after adding border it is
		/// int.MinValue, giving a new line after or before all others. Otherwise, offsets 0..20
		/// inside 26-pixel slot n give 2n+1, which joins line n. Offsets 21..25 give 2n+2, a new
		/// line between lines n and n+1. Example: Y 14 plus border 2 gives 16, slot 0, key 1; Y 45
		/// gives 47, offset 21, key 4.
		/// </summary>
		private int GetControlLine(IxtaTiaToolBar ctl)
		{
			int npos;
			if (this.Vertical)
			{
				Point pt = ctl.PreferredDockLocation;
				npos = pt.X;
				if (npos > this.Width) return int.MaxValue;
			}
			else
			{
				Point pt = ctl.PreferredDockLocation;
				npos = pt.Y;					
				if (npos > this.Height) return int.MaxValue;
			}

			npos += border;
			if (npos < 0) return int.MinValue;
			
			int nline = npos / 26;
			int diff = nline * 26;

			if (npos < diff) return 2 * nline + 0;
			else if (npos > diff + 20) return 2 * nline + 2;
			else return 2 * nline + 1;
		}

		private int GetControlSize(IxtaTiaToolBar ctl)
		{
			if (this.Vertical) return ctl.Height;
			return ctl.Width;
		}

		/// <summary>
		/// Keeps the toolbar inside the strip with border pixels at both ends. When the toolbar is
		/// longer than the strip, Max wins and it starts at border. Example: width 300, toolbar
		/// 100, preferred X 250 gives 198.
		/// </summary>
		private int GetControlPosition(IxtaTiaToolBar ctl)
		{
			if (this.Vertical) return Math.Max(border, Math.Min(ctl.PreferredDockLocation.Y, this.Height - ctl.Height - border));
			return Math.Max(border, Math.Min(ctl.PreferredDockLocation.X, this.Width - ctl.Width - border));
		}

		[DefaultValue(typeof(Color), "195,218,249"), Category("Colors"), Description("Returns or sets the bottom-right gradient color")]
		public Color GradientColor1
		{
			get {return _brs1.LinearColors[1];}
			set {_brs1.LinearColors = new Color[] {_brs1.LinearColors[0], value}; Refresh();}
		}

		[DefaultValue(typeof(Color), "158,190,245"), Category("Colors"), Description("Returns or sets the top-left gradient color")]
		public Color GradientColor2
		{
			get {return _brs1.LinearColors[0];}
			set {_brs1.LinearColors = new Color[] {value, _brs1.LinearColors[1]}; Refresh();}
		}

		[DefaultValue(20), Description("Returns or sets the linesize of the control, when there is no visible toolbar attached")]
		public int MinSize
		{
			get {return this.minsize;}
			set {minsize = Math.Min(24, Math.Max(0, value)); FitToContent();}
		}

		[DefaultValue(null), Description("Specifies the Dockmanager-Component that allows the toolbars to dock")]
		public IxtaTiaToolBarDockManager DockManager
		{
			get {return _dockman;}
			// Moves the registration from the old manager's DockAreas to the new one. Assigning
			// the same manager returns early, so the strip is never added twice.
			set
			{
				if (value == _dockman) return;
				if (_dockman != null) _dockman.DockAreas.Remove(this);
				_dockman = value;
				if (_dockman != null) _dockman.DockAreas.Add(this);
			}
		}

		[DefaultValue(true)]
		public bool ToolBarDockBorders
		{
			get {return border != 0;}
			set {border = value ? 2 : 0; ContentLayout();}
		}
	}
}
