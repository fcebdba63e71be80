/*
 * Paints toolbars, their items and floating windows using white and dark gray edge lines, a 50
 * percent hatch for pressed states and black glyphs. Button-like parts go through
 * DrawToolBarButton: it fills the hatch for pressed and pushed, then draws a raised edge for hot
 * or a sunken edge for pressed and pushed. Normal and disabled buttons get no background or edge.
 * The hatch brush and glyph pen are created in the constructor and disposed in Dispose. _pnBorder,
 * _brsFill, _fmt, _boldfnt, _wndcols and _vertical are inherited from the base renderer.
 */
namespace Valdavan.UI.IxtaTiaToolBars
{
	using System.Drawing;
	using System.Windows.Forms;
	using ButtonState = Valdavan.UI.ButtonState;
	using System.Drawing.Drawing2D;
	
	
	internal sealed class IxtaTiaToolBarOffice2000Renderer : IxtaTiaToolBarRenderer
	{
		// Private GDI variables
		private HatchBrush hbrs;
		private Pen _pnGlyph;
		
		// Constructor
		public IxtaTiaToolBarOffice2000Renderer () : base ()
		{
			// Alternating white and control-coloured pixels give the dithered pressed background.
			hbrs	= new HatchBrush (HatchStyle.Percent50, Color.White, SystemColors.Control);
			_pnGlyph = new Pen (Color.Black, 2F);
			
			// Square caps make the strokes of the close glyph end flat at their endpoints.
			_pnGlyph.EndCap = _pnGlyph.StartCap = LineCap.Square;
		}
		
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				hbrs.Dispose ();
				_pnGlyph.Dispose ();
			}
			base.Dispose (disposing);
		}
		// ------ Main Drawing Helpers ---------------
		
		public override void DrawToolBarBackground (Graphics gr, Rectangle bounds, Rectangle fullbounds)
		{
			gr.FillRectangle (SystemBrushes.Control, fullbounds);
			DrawBorder3D (gr, fullbounds, Border3DStyles.Raised);
			// A raised strip 3 pixels wide, inset 2 from the bar's left and top, with 2 pixels
			// left clear at the bottom.
			DrawBorder3D (gr, bounds.X + 2, bounds.Y + 2, 3, bounds.Height - 4, Border3DStyles.Raised);
		}

		public override void DrawToolBarBackgroundSimple (Graphics gr, Rectangle barrct)
		{
			gr.FillRectangle (SystemBrushes.Control, barrct);
		}

		public override void DrawToolBarExtensionButton (Graphics gr, ButtonState state, Rectangle rct, bool inbar)
		{
			// Trims one pixel on the right, top and bottom: a 12 by 24 rectangle at Y 0 becomes 11
			// by 22 at Y 1.
			rct.Width -= 1;
			rct.Y += 1;
			rct.Height -= 2;
			
			DrawToolBarButton (gr, state, rct);
			// Down-pointing triangle 7 pixels above the bottom; its left point moves one pixel
			// further left on a vertical bar.
			gr.FillPolygon (Brushes.Black, new Point[] {new Point (rct.X + ((_vertical) ? 2 : 3), rct.Bottom - 7), new Point (rct.X + 5, rct.Bottom - 4), new Point (rct.X + 8, rct.Bottom - 7)});
		}
		
		// Internal Drawing Helpers
		private void DrawBorder3D (Graphics gr, int x, int y, int width, int height, Border3DStyles style)
		{
			DrawBorder3D (gr, new Rectangle (x, y, width, height), style);
		}
		
		
		private void DrawBorder3D (Graphics gr, Rectangle rct, Border3DStyles style)
		{
			// Shrinks by one so Right and Bottom name the last pixel inside: a 10 by 10 rectangle
			// at 0,0 gets edges at 0 and 9.
			rct.Width -= 1; rct.Height -= 1;
			
			Pen pnTopLeft;
			Pen pnBottomRight;
			
			switch (style)
			{
				// Raised puts white on the top-left and dark gray on the bottom-right; any other
				// style swaps them for the sunken look.
				case Border3DStyles.Raised: pnTopLeft = Pens.White; pnBottomRight = Pens.DarkGray; break;
				default: pnBottomRight = Pens.White; pnTopLeft = Pens.DarkGray; break;
			}
			
			gr.DrawLines (pnTopLeft, new Point[]{new Point (rct.X, rct.Bottom), new Point (rct.X, rct.Y), new Point (rct.Right, rct.Y)});
			gr.DrawLines (pnBottomRight, new Point[]{new Point (rct.X, rct.Bottom), new Point (rct.Right, rct.Bottom), new Point (rct.Right, rct.Y)});
		}
		
		private enum Border3DStyles
		{	
			Raised,
			Sunken
		}
		
		private void DrawButtonbackground (Graphics gr, ButtonState state, Rectangle rct)
		{
			// Only pressed and pushed get the hatch; hot is shown by its edge alone.
			if ((state == ButtonState.pressed) || (state == ButtonState.pushed))
			{
				gr.FillRectangle (hbrs, rct);
			}
		}				
		
		private void DrawButtonfocus (Graphics gr, ButtonState state, Rectangle rct)
		{
			// States other than hot, pressed and pushed draw no edge.
			switch (state)
			{
				case ButtonState.hot:
					DrawBorder3D (gr, rct, Border3DStyles.Raised);
					break;
				case ButtonState.pressed:
				case ButtonState.pushed:
					DrawBorder3D (gr, rct, Border3DStyles.Sunken);
					break;
			}
		}

		public override void DrawToolBarSeparator (Graphics gr, ButtonState state, Rectangle rct)
		{
			// A raised strip 2 pixels wide, 3 in from the left and top, with 3 pixels clear at the
			// bottom.
			DrawBorder3D (gr, rct.X + 3, rct.Y + 3, 2, rct.Height - 6, Border3DStyles.Raised);
		}
		
		public override void DrawToolBarButton (Graphics gr, ButtonState state, Rectangle rct)
		{
			DrawButtonbackground (gr, state, rct);
			DrawButtonfocus (gr, state, rct);
		}

		public override void DrawToolBarDropDownButton (Graphics gr, ButtonState state, Rectangle rct, bool wholebuttondrop)
		{
			ButtonState dd = GetDropDownState (state, ButtonState.pressed);
		
			if (wholebuttondrop)
				DrawToolBarButton (gr, dd, rct);
			else
			{
				// The rightmost 12 pixels form the arrow part. It is drawn hot rather than sunken
				// while the whole control is pressed, and the left part uses the state
				// GetDropDownState gives for hot.
				DrawToolBarButton (gr, (state == ButtonState.pressed) ? ButtonState.hot : dd, new Rectangle (rct.Right - 12, rct.Y, 12, rct.Height));
				dd = GetDropDownState (state, ButtonState.hot);
				DrawToolBarButton (gr, dd, new Rectangle (rct.X, rct.Y, rct.Width - 12, rct.Height));
			}
			// The arrow is drawn in every case, dim gray when disabled; its left point moves one
			// pixel on a vertical bar.
			gr.FillPolygon ((state != ButtonState.disabled) ? Brushes.Black : Brushes.DimGray, new PointF[] {new Point (rct.Right - ((_vertical) ? 10 : 9), rct.Y + 10), new Point (rct.Right - 4, rct.Y + 10), new Point (rct.Right - 7, rct.Y + 13)});
		}

		public override void DrawToolBarComboBox (Graphics gr, Rectangle rct, ButtonState state)
		{
			_pnBorder.Color = SystemColors.Control;
			if (state == ButtonState.normal)
				gr.DrawRectangle (_pnBorder, rct);
			else
			{
				gr.DrawRectangle (_pnBorder, rct);
			}
			// Turns rct into the 13-pixel arrow strip, with X taken from Width - 13, one pixel
			// lower and one shorter. Its inside, inset by one, is filled with the control colour.
			rct.X = rct.Width - 13;
			rct.Width = 13;
			rct.Height -= 1; rct.Y += 1;
			gr.FillRectangle (SystemBrushes.Control, Rectangle.Inflate (rct, -1, -1));
			
			// In normal state the strip stays flat; other states get the hatch and edge a button
			// would.
			if (state != ButtonState.normal)
			{
				DrawButtonbackground (gr, state, rct);
				DrawButtonfocus (gr, state, rct);
			}
			
			gr.FillPolygon (Brushes.Black, new Point[] {new Point (rct.X + 4, rct.Y + 9), new Point (rct.X + 9, rct.Y + 9), new Point (rct.X + 6, rct.Y + 12)});
		}

		public override void DrawWindow (Graphics gr, Rectangle rct, string text, int textwidth)
		{
			// The current translation is added for the ControlPaint call only, then removed before
			// the Graphics-based drawing below.
			rct.Offset ((int) gr.Transform.OffsetX, (int) gr.Transform.OffsetY);
			ControlPaint.DrawBorder3D (gr, rct, Border3DStyle.Raised, Border3DSide.All);
			rct.Offset (-(int) gr.Transform.OffsetX, -(int) gr.Transform.OffsetY);
			
			_brsFill.Color = _wndcols[1];
			// A 17-pixel band inset 3 pixels is filled with _wndcols[1]; the title text is then
			// drawn with _wndcols[3].
			gr.FillRectangle (_brsFill, rct.X + 3, rct.Y + 3, rct.Width - 6, 17);
			_brsFill.Color = _wndcols[3];
			
			_fmt.FormatFlags = StringFormatFlags.NoWrap;
			_fmt.Alignment = StringAlignment.Near;
			// NoWrap keeps the title on one line inside a box textwidth - 6 wide.
			gr.DrawString (text, _boldfnt, _brsFill, new Rectangle (rct.X + 2, rct.Y + 3, textwidth - 6, 18), _fmt);
		}
		
		public override void DrawWindowButton (Graphics gr, ButtonState state, Rectangle rct)
		{
			ControlPaint.DrawBorder3D (gr, rct, Border3DStyle.Raised, Border3DSide.All);
		}
		
		public override void DrawWindowCloseButton (Graphics gr, ButtonState state, Rectangle rct)
		{
			DrawWindowButton (gr, state, rct);
			// Two diagonals from offset 4 to 12 form an 8-pixel cross.
			gr.DrawLine (_pnGlyph, rct.X + 4, rct.Y + 4, rct.X + 12, rct.Y + 12);
			gr.DrawLine (_pnGlyph, rct.X + 4, rct.Y + 12, rct.X + 12, rct.Y + 4);
		}
		
		public override void DrawWindowContextButton (Graphics gr, ButtonState state, Rectangle rct)
		{
			DrawWindowButton (gr, state, rct);
			gr.FillPolygon (Brushes.Black, new Point[] {new Point (rct.X + 4, rct.Y + 6), new Point (rct.X + 13, rct.Y + 6), new Point (rct.X + 8, rct.Y + 11)});
		}
	}
}
