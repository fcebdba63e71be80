/*
 * Paints the toolbar parts in flat solid colours taken from the five-entry _cols array, using the
 * base class's _brsFill and _pnBorder with their Color set before each draw. Hot and pushed
 * buttons get a light fill, pressed buttons a darker fill, and all three get a dark one-pixel
 * border. DrawToolBarButton, the drop-down button and the extension button all go through
 * DrawButtonbackground and DrawButtonfocus. DrawImage centres bitmaps in a 22-pixel cell, clips
 * them to the button and restores the caller's clip afterwards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars
{
	internal sealed class IxtaTiaToolBarOfficeRenderer : IxtaTiaToolBarRenderer
	{
		/// <summary>
		/// Index 0 is the bar and combo fill, 1 the hot/pushed fill, 2 the pressed fill, 3 the
		/// border and divider, and 4 the grip lines.
		/// </summary>
		Color[] _cols = new Color[] {Color.FromArgb(238,237,240) ,
									 Color.FromArgb(194,207,229),
									 Color.FromArgb(153, 175, 212),
									 Color.FromArgb(51, 94, 168),
									 Color.FromArgb(193,193,196)};
		public IxtaTiaToolBarOfficeRenderer()
		{

		}

		public override void Initialize()
		{
			// Replaces the base class's _wndcols with seven fixed colours.
			_wndcols = new Color[] {Color.FromArgb(146,143,130),
									Color.FromArgb(172,168,153),
									Color.FromArgb(239,237,222),
									Color.FromArgb(64,64,64),
									Color.FromArgb(0,0,0),
									Color.FromArgb(51, 94, 168),
									Color.FromArgb(194,207,229)};
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				_brsFill.Dispose();
				_pnBorder.Dispose();
			}
			base.Dispose (disposing);
		}

		public override void DrawToolBarBackgroundSimple(Graphics gr, Rectangle barrct)
		{
			_brsFill.Color = _cols[0];
			gr.FillRectangle(_brsFill , barrct);
		}

		public override void DrawToolBarBackground(Graphics gr, Rectangle bounds , Rectangle fullbounds)
		{
			// The rounded shape is drawn with antialiasing only inside the container. The grip
			// after EndContainer uses the caller's modes.
			GraphicsContainer _cnt = gr.BeginContainer();
			gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			_brsFill.Color = _cols[0];
			// The background fills fullbounds, while the grip is placed using bounds.
			gr.FillPolygon(_brsFill, new Point[] {new Point(fullbounds.X,fullbounds.Y+1),
													  new Point(fullbounds.X+2,fullbounds.Y),
													  new Point(fullbounds.Right-2,fullbounds.Y),
													  new Point(fullbounds.Right,fullbounds.Y+1),
													  new Point(fullbounds.Right,fullbounds.Bottom-2),
													  new Point(fullbounds.Right-2,fullbounds.Bottom),
													  new Point(fullbounds.X+2,fullbounds.Bottom),
													  new Point(fullbounds.X,fullbounds.Bottom-2)}
															);
			gr.EndContainer(_cnt);
			DrawToolBarGrip(gr, bounds);
		}

		void DrawToolBarGrip(Graphics gr, Rectangle barrct)
		{
			_pnBorder.Color = _cols[4];
			// Short three-pixel lines are drawn every two pixels. For Y 0 and Bottom 25, i runs 3,
			// 5 … 21, giving ten lines.
			for (int i = barrct.Y + 3; i < barrct.Bottom - 3; i += 2)
			{
				gr.DrawLine(_pnBorder, barrct.X + 2, i, barrct.X + 4, i);
			}
		}

		public override void DrawToolBarExtensionButton(Graphics gr, ButtonState state, Rectangle rct , bool inbar)
		{
			// The rectangle is pulled one pixel in from the right, top and bottom before the
			// background and border are drawn.
			rct.Width -= 1;
			rct.Y += 1;
			rct.Height -= 2;
			DrawButtonbackground(gr, state, rct);
			DrawButtonfocus(gr, state, rct);
			// The chevron starts one pixel further left on vertical bars.
			gr.FillPolygon(Brushes.Black, new Point[] { new Point(rct.X + (_vertical ? 2 : 3), rct.Bottom - 7), new Point(rct.X + 5, rct.Bottom - 4), new Point(rct.X + 8, rct.Bottom - 7) });
		}
		
		public override void DrawToolBarSeparator(Graphics gr, ButtonState state, Rectangle rct)
		{
			// The line starts at absolute y 2 rather than at rct.Y.
			gr.DrawLine(Pens.Silver , rct.X + 4 , 2 , rct.X + 4, rct.Bottom - 1);
		}

		void DrawButtonbackground(Graphics gr, ButtonState state , Rectangle rct)
		{
			switch (state)
			{
				case ButtonState.hot :
				case ButtonState.pushed:
					_brsFill.Color = _cols[1];
					gr.FillRectangle(_brsFill , rct);
					break;
				case ButtonState.pressed :
					_brsFill.Color = _cols[2];
					gr.FillRectangle(_brsFill , rct);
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
					rct.Width-=1;
					rct.Height-=1;
					_pnBorder.Color = _cols[3];
					gr.DrawRectangle(_pnBorder, rct);
					break;
			}
		}
		
		public override void DrawToolBarButton(Graphics gr, ButtonState state, Rectangle rct)
		{
			DrawButtonbackground(gr,state , rct);
			DrawButtonfocus(gr, state , rct);
		}

		/// <summary>
		/// The drop-down logic matches the gradient renderer, but uses solid fills and _cols[3] for
		/// the divider.
		/// </summary>
		public override void DrawToolBarDropDownButton(Graphics gr, ButtonState state, Rectangle rct , bool wholebuttondrop)
		{
			ButtonState _state = GetDropDownState(state , ButtonState.pressed);
			if(wholebuttondrop) DrawToolBarButton(gr , _state , rct);
			else
			{
				DrawButtonbackground(gr , state == ButtonState.pressed ? ButtonState.hot : _state , new Rectangle(rct.Right - 12 , rct.Y , 12 , rct.Height));
				_state = GetDropDownState(state, ButtonState.hot);
				DrawButtonbackground(gr , _state , new Rectangle(rct.X , rct.Y , rct.Width - 12 , rct.Height));
				if(_state == ButtonState.hot || _state == ButtonState.pressed)
				{
					_pnBorder.Color = _cols[3];
					gr.DrawLine(_pnBorder, rct.Right - 12, rct.Y, rct.Right - 12, rct.Bottom - 1);
				}
				DrawButtonfocus(gr, _state, rct);
			}
			gr.FillPolygon(state != ButtonState.disabled ? Brushes.Black : Brushes.DimGray,
								new PointF[] {new Point(rct.Right - (_vertical ? 10 : 9), rct.Y + 10),
												  new Point(rct.Right - 4 ,rct.Y + 10),
												  new Point(rct.Right - 7 ,rct.Y + 13)
													});
		}

		public override void DrawToolBarComboBox(Graphics gr, Rectangle rct , ButtonState state)
		{
			_brsFill.Color = _cols[0];
			_pnBorder.Color = _cols[3];
			if(state == ButtonState.normal)
			{
				using(Pen _pen = new Pen(_brsFill))
				{
					gr.DrawRectangle(_pen , rct);
				}
			}
			else gr.DrawRectangle(_pnBorder , rct);
			// The 13-pixel button strip is placed at x = Width − 13, one pixel below the top.
			rct.X = rct.Width - 13;
			rct.Width = 13;
			rct.Height -= 1;
			rct.Y += 1;
			if(state == ButtonState.normal) gr.FillRectangle(_brsFill , Rectangle.Inflate(rct,-1,-1));
			else
			{
				DrawButtonbackground(gr , state , rct);
				gr.DrawLine(_pnBorder , rct.X , rct.Y , rct.X , rct.Bottom);
			}
			gr.FillPolygon(Brushes.Black , new Point[] {new Point(rct.X + 4, rct.Y + 9), new Point(rct.X + 9, rct.Y + 9), new Point(rct.X + 6, rct.Y + 12)});
		}

		void DrawImageInternal(Graphics gr , Rectangle rct , Bitmap bmp , bool enabled)
		{
			if(enabled)
			{
				// The image is centred in a 22×22 cell. For example, a 16-pixel bitmap is offset
				// (22 − 16) / 2 = 3 pixels.
				gr.DrawImageUnscaled(bmp ,rct.X + (22 - bmp.Width) / 2 , rct.Y + (22 - bmp.Height) / 2);
			}
			else
			{
				ControlPaint.DrawImageDisabled(gr , bmp , (rct.X + (22 - bmp.Width) / 2) , rct.Y + (22 - bmp.Height) / 2 , Color.Transparent);
			}
		}

		public override void DrawImage(Graphics gr, Rectangle rct , Bitmap bmp , ButtonState state)
		{
			if(bmp == null) return;
			// The caller's clip is kept so that it can be restored after drawing inside the
			// rectangle inset by one pixel.
			Region _rg = gr.Clip;
			using(Region clip = new Region(Rectangle.Inflate(rct,-1,-1))) gr.Clip = clip;
			if(state != ButtonState.disabled)
			{
				if(state == ButtonState.hot)
				{
					// A hot image first gets a disabled copy one pixel right and down as a shadow.
					// The normal image is then drawn one pixel up and left of its usual spot, so
					// it looks raised.
					rct.Offset(1,1);
					DrawImageInternal(gr , rct ,bmp , false);
					rct.Offset(-2,-2);
					DrawImageInternal(gr , rct ,bmp , true);
				}
				else DrawImageInternal(gr , rct ,bmp , true);
			}
			else DrawImageInternal(gr , rct , bmp , false);
			gr.Clip = _rg;
			_rg.Dispose();
		}
	}
}
