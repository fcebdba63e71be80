/*
 * Paints the toolbar parts (bar background, grip, separators, buttons, drop-down buttons, combo
 * boxes and the extension chevron) as two-colour vertical gradients taken from the rows of _cols.
 * The drawing methods do not allocate gradient brushes. They reuse _lnbrs and _lnbrs2 and set
 * LinearColors before each fill, so the colours used by any later fill come from whichever row was
 * assigned last. The gradient only runs vertically across the bar once the BarHeight setter has
 * given the brushes a transform. The colour properties write into _cols rows 0–3 and call
 * RepaintBars, so the next paint picks up the change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars
{
	internal sealed class IxtaTiaToolBarOffice2003Renderer : IxtaTiaToolBarRenderer
	{
		/// <summary>
		/// Each row holds the gradient ends for one part: row 0 the bar, row 1 the floating
		/// extension button, row 2 hot, row 3 pressed. Row 4 holds single colours: [0] is the bar's
		/// bottom line and the dark grip dots, [1] the light grip dots, [2] the separator line and
		/// [3] the focus border.
		/// </summary>
		Color[][] _cols = new Color[][] {new Color[] {Color.FromArgb(221, 236, 254), Color.FromArgb(129, 169, 226)},
										 new Color[] {Color.FromArgb(117, 166, 241), Color.FromArgb(0, 53, 145)},
										 new Color[] {Color.FromArgb(255, 248, 211), Color.FromArgb(255, 193, 118)},
										 new Color[] {Color.FromArgb(254, 149, 82), Color.FromArgb(255, 217, 149)},
										 new Color[] {Color.FromArgb(59, 97, 156), Color.FromArgb(241, 249, 255), Color.FromArgb(106, 140, 203), Color.FromArgb(0, 0, 128)}};

		/// <summary>
		/// _lnbrs fills bars, combo boxes and extension buttons and is stretched to the bar height.
		/// _lnbrs2 fills button backgrounds with a fixed 25-pixel span (see BarHeight).
		/// </summary>
		LinearGradientBrush _lnbrs;
		LinearGradientBrush _lnbrs2;
		public IxtaTiaToolBarOffice2003Renderer()
		{
			// Both brushes start as a horizontal gradient one pixel wide from (0,0) to (1,0).
			// Their colours are replaced on every use, so row 0 here only gives them a starting
			// value.
			_lnbrs = new LinearGradientBrush(new Point(0,0), new Point(1,0),_cols[0][0],_cols[0][1]);
			_lnbrs2 = new LinearGradientBrush(new Point(0,0), new Point(1,0),_cols[0][0],_cols[0][1]);
			// At the midpoint the colour is only 25% of the way to the end colour, so the first
			// colour dominates the upper half.
			Blend _blgr = new Blend(3);
			_blgr.Positions = new float[] {0f,.5f,1f};
			_blgr.Factors = new float[] {0f,.25f,1f};
			_lnbrs2.Blend = _lnbrs.Blend = _blgr;
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				_lnbrs.Dispose();
				_lnbrs2.Dispose();
				_pnBorder.Dispose();
			}
			base.Dispose (disposing);
		}

		public override void DrawToolBarBackgroundSimple(Graphics gr, Rectangle barrct)
		{
			_lnbrs.LinearColors = _cols[0];
			gr.FillRectangle(_lnbrs , barrct);
		}

		public override void DrawToolBarBackground(Graphics gr, Rectangle bounds , Rectangle fullbounds)
		{
			// The container limits antialiasing and high-quality pixel offset to the rounded fill.
			// The bottom line and grip drawn after EndContainer use the caller's modes again.
			GraphicsContainer _cnt = gr.BeginContainer();
			gr.SmoothingMode = SmoothingMode.AntiAlias;
			gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
			_lnbrs.LinearColors = _cols[0];
			// The polygon is the bounds with the corners cut: one pixel at the top corners and two
			// pixels at the bottom.
			gr.FillPolygon(_lnbrs, new Point[] {new Point(bounds.X,bounds.Y+1),
													  new Point(bounds.X+1,bounds.Y),
													  new Point(bounds.Right-1,bounds.Y),
													  new Point(bounds.Right,bounds.Y+1),
													  new Point(bounds.Right,bounds.Bottom-2),
													  new Point(bounds.Right-2,bounds.Bottom),
													  new Point(bounds.X+2,bounds.Bottom),
													  new Point(bounds.X,bounds.Bottom-2)}
															);
			gr.EndContainer(_cnt);
			_pnBorder.Color = _cols[4][0];
			// The line starts at absolute x 2, not at bounds.X.
			gr.DrawLine(_pnBorder , new Point(2,bounds.Bottom -1) , new Point(bounds.Right -2 , bounds.Bottom- 1) );
			DrawToolBarGrip(gr, bounds);
		}

		void DrawToolBarGrip(Graphics gr, Rectangle barrct)
		{
			// Pass 0 draws light 2×2 dots (_cols[4][1]) at X+4. Pass 1 draws dark dots
			// (_cols[4][0]) one pixel up and left, over them, leaving a light edge at the lower
			// right. For a height of 25, j takes 5, 9, 13 and 17, giving four dots.
			for(int i=0;i<2;i++)
			{
				_brsFill.Color = _cols[4][1-i];
				for (int j = 5; j < barrct.Height - 4; j += 4)
				{
					gr.FillRectangle(_brsFill, barrct.X + 4-i, barrct.Y + j-i, 2, 2);
				}
			}
		}
		
		public override void DrawToolBarExtensionButton(Graphics gr, ButtonState state, Rectangle rct , bool inbar)
		{
			if(!inbar)
			{
				GraphicsContainer _cnt = gr.BeginContainer();
				gr.SmoothingMode = SmoothingMode.AntiAlias;
				gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
				// Pressed picks row 3, hot picks row 2, and every other state picks row 1, the
				// extension-button colours.
				_lnbrs.LinearColors = _cols[state == ButtonState.pressed?3:state == ButtonState.hot ? 2:1];
				gr.FillPolygon(_lnbrs, new Point[] {new Point(rct.X,rct.Y+1),
														  new Point(rct.X-1,rct.Y),
														  new Point(rct.X+9,rct.Y),
														  new Point(rct.X+11,rct.Y+1),
														  new Point(rct.X+11,rct.Bottom-2),
														  new Point(rct.X+9,rct.Bottom),
														  new Point(rct.X-1,rct.Bottom),
														  new Point(rct.X,rct.Bottom-2)}
															);
				gr.EndContainer(_cnt);
				DrawExtensionArrow(gr , rct.X , rct.Bottom);
			}
			else
			{
				// Shrinking by one pixel keeps the fill inside the button's right and bottom
				// edges.
				rct.Height-=1;
				rct.Width-=1;
				// Hot and pressed are filled here with _lnbrs, and DrawButtonbackground then fills
				// them again with _lnbrs2, which covers the first fill.
				if(state == ButtonState.hot || state == ButtonState.pressed)
				{
					_lnbrs.LinearColors = _cols[state == ButtonState.hot ? 2 : 3];
					gr.FillRectangle(_lnbrs , rct);
				}
				DrawButtonbackground(gr, state, rct);
				DrawExtensionArrow(gr , rct.X , rct.Bottom);	
			}
		}

		private void DrawExtensionArrow(Graphics gr , int x , int y)
		{
			// The white triangle is drawn one pixel right and down of the black one, so it shows
			// as a shadow. The two short lines above it form the bar over the arrow.
			gr.FillPolygon(Brushes.White,new Point[] {new Point(x + 3, y - 6), new Point(x + 5, y - 3), new Point(x + 8, y - 6)});
			gr.FillPolygon(Brushes.Black, new Point[] { new Point(x + 2, y - 7), new Point(x + 4, y - 4), new Point(x + 7, y - 7) });
			gr.DrawLine(Pens.Black,new Point(x+2,y-10) , new Point(x + 6,y-10));
			gr.DrawLine(Pens.White,new Point(x+3,y-9) , new Point(x + 7,y-9));
		}
		
		public override void DrawToolBarSeparator(Graphics gr, ButtonState state, Rectangle rct)
		{
			if (state != ButtonState.disabled)
			{
				_pnBorder.Color = _cols[4][2];
				gr.DrawLine(_pnBorder, rct.X + 4, rct.Y + 4, rct.X + 4, rct.Bottom - 4);
			}
			else
			{
				gr.DrawLine(Pens.Gray, rct.X + 4, rct.Y + 4, rct.X + 4, rct.Bottom - 4);
			}
			// The lighter line one pixel right of the dark one gives the separator an etched look.
			gr.DrawLine(state != ButtonState.disabled ? Pens.White : Pens.Silver, rct.X + 5, rct.Y + 5, rct.X + 5, rct.Bottom - 3);
		}

		void DrawButtonbackground(Graphics gr, ButtonState state , Rectangle rct)
		{
			switch (state)
			{
				case ButtonState.hot :
					_lnbrs2.LinearColors = _cols[2];
					gr.FillRectangle(_lnbrs2 , rct);
					break;
				case ButtonState.pressed :
					_lnbrs2.LinearColors = _cols[3];
					gr.FillRectangle(_lnbrs2 , rct);
					break;
				case ButtonState.pushed:
					// The pressed gradient is reversed for the pushed state. It is then reversed
					// back so that _cols[3] and PressedFocusTop/Bottom keep their order.
					Array.Reverse(_cols[3]);
					_lnbrs2.LinearColors = _cols[3];
					Array.Reverse(_cols[3]);
					gr.FillRectangle(_lnbrs2 , rct);
					break;
			}
		}

		void DrawButtonfocus(Graphics gr, ButtonState state , Rectangle rct)
		{
			switch (state)
			{
				case ButtonState.hot :
				case ButtonState.pushed:
				case ButtonState.pressed :
					// Without shrinking, DrawRectangle would draw one pixel past the right and
					// bottom edges of rct.
					rct.Width-=1;
					rct.Height-=1;
					_pnBorder.Color = _cols[4][3];
					gr.DrawRectangle(_pnBorder, rct);
					break;
			}
		}
		
		public override void DrawToolBarButton(Graphics gr, ButtonState state, Rectangle rct)
		{
			DrawButtonbackground(gr,state , rct);
			DrawButtonfocus(gr, state , rct);
		}

		public override void DrawToolBarDropDownButton(Graphics gr, ButtonState state, Rectangle rct , bool wholebuttondrop)
		{
			// A whole-button drop-down draws as a single button. Otherwise the 12-pixel arrow
			// strip on the right and the main part are drawn separately, each with its own mapped
			// state.
			ButtonState _state = GetDropDownState(state , ButtonState.pressed);
			if(wholebuttondrop) DrawToolBarButton(gr , _state , rct);
			else
			{
				// While the button is pressed, the arrow strip is shown hot rather than pressed.
				DrawButtonbackground(gr , state == ButtonState.pressed ? ButtonState.hot : _state , new Rectangle(rct.Right - 12 , rct.Y , 12 , rct.Height));
				_state = GetDropDownState(state, ButtonState.hot);
				DrawButtonbackground(gr , _state , new Rectangle(rct.X , rct.Y , rct.Width - 12 , rct.Height));
				if(_state == ButtonState.hot || _state == ButtonState.pressed)
				{
					_pnBorder.Color = _cols[4][3];
					// The divider marks the left edge of the arrow strip.
					gr.DrawLine(_pnBorder, rct.Right - 12, rct.Y, rct.Right - 12, rct.Bottom - 1);
				}
				DrawButtonfocus(gr, _state, rct);
			}
			// The drop-down triangle sits at y+10 to y+13. On vertical bars its left point moves
			// one pixel further left.
			gr.FillPolygon(state != ButtonState.disabled ? Brushes.Black : Brushes.DimGray,
								new PointF[] {new Point(rct.Right - (_vertical ? 10 : 9), rct.Y + 10),
												  new Point(rct.Right - 4 ,rct.Y + 10),
												  new Point(rct.Right - 7 ,rct.Y + 13)
													});
		}

		public override void DrawToolBarComboBox(Graphics gr, Rectangle rct , ButtonState state)
		{
			_lnbrs.LinearColors = _cols[0];
			_pnBorder.Color = _cols[4][3];
			if(state == ButtonState.normal)
			{
				// In the normal state the border is drawn with a pen built from the bar gradient,
				// so it blends into the bar.
				using(Pen _pen = new Pen(_lnbrs))
				{
					gr.DrawRectangle(_pen , rct);
				}
			}
			else gr.DrawRectangle(_pnBorder , rct);
			// The 13-pixel button strip is placed at x = Width − 13 and moved one pixel down.
			rct.X = rct.Width - 13;
			rct.Width = 13;
			rct.Height -= 1;
			rct.Y += 1;
			if(state == ButtonState.normal) gr.FillRectangle(_lnbrs , Rectangle.Inflate(rct,-1,-1));
			else
			{
				DrawButtonbackground(gr , state , rct);
				gr.DrawLine(_pnBorder , rct.X , rct.Y , rct.X , rct.Bottom);
			}
			gr.FillPolygon(Brushes.Black, new Point[] { new Point(rct.X + 4, rct.Y + 9), new Point(rct.X + 9, rct.Y + 9), new Point(rct.X + 6, rct.Y + 12) });
		}

		[DefaultValue(typeof(Color), "221,236,254")]
		public Color BarGradientTop
		{
			get { return _cols[0][0]; }
			// Each colour setter writes into _cols and calls RepaintBars, so the next draw uses
			// the new colour.
			set { _cols[0][0] = value; RepaintBars();}
		}

		[DefaultValue(typeof(Color), "129,169,226")]
		public Color BarGradientBottom
		{
			get { return _cols[0][1]; }
			set { _cols[0][1] = value; RepaintBars();}
		}

		[DefaultValue(typeof(Color), "117,166,241")]
		public Color ExtensionButtonTop
		{
			get { return _cols[1][0]; }
			set { _cols[1][0] = value; RepaintBars();}
		}

		[DefaultValue(typeof(Color), "0,53,145")]
		public Color ExtensionButtonBottom
		{
			get { return _cols[1][1]; }
			set { _cols[1][1] = value; RepaintBars(); }
		}

		[DefaultValue(typeof(Color), "255,248,211")]
		public Color HotFocusTop
		{
			get { return _cols[2][0]; }
			set { _cols[2][0] = value; RepaintBars(); }
		}

		[DefaultValue(typeof(Color), "255,193,118")]
		public Color HotFocusBottom
		{
			get { return _cols[2][1]; }
			set { _cols[2][1] = value; RepaintBars(); }
		}

		[DefaultValue(typeof(Color), "254,149, 82")]
		public Color PressedFocusTop
		{
			get { return _cols[3][0]; }
			set { _cols[3][0] = value; RepaintBars(); }
		}

		[DefaultValue(typeof(Color), "255,217,149")]
		public Color PressedFocusBottom
		{
			get { return _cols[3][1]; }
			set { _cols[3][1] = value; RepaintBars(); }
		}

		public override int BarHeight
		{
			get
			{
				return base.BarHeight;
			}
			set
			{
				base.BarHeight = value;
				// The matrix maps the one-pixel horizontal gradient onto y, so the colours span 0
				// to height+1 in drawing coordinates, whatever rectangle is filled. For example, a
				// value of 24 gives a span of 25. Math.Max keeps the scale at least 1 when the
				// value is 0 or negative.
				_lnbrs.Transform = new Matrix(0, (float)Math.Max(1,value + 1), 1, 0, 0, 0);
				// The button brush always spans 25 pixels, however tall the bar is.
				_lnbrs2.Transform = new Matrix(0,25 , 1, 0, 0, 0);
			}
		}
	}
}
