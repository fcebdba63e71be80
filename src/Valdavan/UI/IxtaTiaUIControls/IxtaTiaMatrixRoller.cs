using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;

namespace Valdavan.UI.IxtaTiaUIControls
{
	/// <summary>
	/// Control to create a rotation matrix by rolling a globe and turning its ring
	/// </summary>
	internal class IxtaTiaMatrixRoller:Control
	{
		/// <summary>
		/// Mouse Position
		/// </summary>
		internal enum MouseLocations {Sphere=0,Ring=1,Out=2};
		
		/// <summary>
		/// Six polylines on a unit sphere: four meridians followed by two parallels, built once in
		/// InitGlobe.
		/// </summary>
		private IxtaTiaUIControls.Drawing3D.IxtaTiaVector3[][] _globe=null;
		
		private IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 _rot=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.Identity;
		
		/// <summary>
		/// Maps the unit sphere to client pixels; rebuilt on every resize.
		/// </summary>
		private IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 _disp=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.Identity;
		
		private bool _tracking=false;
		
		private MouseLocations _mouseloc=MouseLocations.Out;
		private Roll _roll=Roll.Empty;
		
		private float ringwidth=5;
		/// <summary>
		/// Radius of the inner sphere
		/// </summary>
		private float radius=1;
		/// <summary>
		/// Centre of the globe and the ring
		/// </summary>
		private PointF center=PointF.Empty;
		
		/// <summary>
		/// Create a new instance
		/// </summary>
		public IxtaTiaMatrixRoller():base()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserMouse | ControlStyles.UserPaint,true);
			InitGlobe();
		}
		
		/// <summary>
		/// Initialize the coordinates of the globe.
		/// </summary>
		private void InitGlobe()
		{
			int halfcount=4;
			int quartercount=2;
			int existing_halfs=0;
			IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 firststep=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.Identity;
			// Each meridian is turned a further PI/4 about Z, giving 0, 45, 90 and 135 degrees.
			IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 reducesteps=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.RotateZ((float)Math.PI/halfcount);
			_globe=new Drawing3D.IxtaTiaVector3[halfcount+quartercount][];
			while (existing_halfs<halfcount)
			{
				_globe[existing_halfs]=IxtaTiaUIControls.Drawing3D.IxtaTiaGraphics3D.CreateCircleYZ(18,(float)-Math.PI/2,(float)Math.PI,1);
				firststep.TransformPoints(ref _globe[existing_halfs]);
				existing_halfs++;
				firststep*=reducesteps;
			}
			
			firststep=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.Identity;
			
			// With two parallels the offsets are 0 and 0.75; the radius sqrt(1 - 0.75²) ≈ 0.661
			// keeps the second circle on the unit sphere.
			float offsetstep=1.5f/quartercount;
			float currentoffset=0;
			while (existing_halfs<halfcount+quartercount)
			{
				_globe[existing_halfs]=IxtaTiaUIControls.Drawing3D.IxtaTiaGraphics3D.CreateCircleXY(18,0,2*(float)Math.PI,(float)Math.Sqrt(1-currentoffset*currentoffset));
				firststep.TransformPoints(ref _globe[existing_halfs]);
				existing_halfs++;
				currentoffset+=offsetstep;
				// Set after the increment, so the next circle is placed at the offset its radius
				// was computed for.
				firststep.mat[2,3]=currentoffset;
			}
		}
		
		/// <summary>
		/// Recalculate size and radii
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// The ring is 1/14 of the smaller side, at least 1 pixel. Example 140x100: ringwidth ≈
			// 7.14, centre (70,50), radius 50, globe scale ≈ 42.9.
			ringwidth=Math.Max(1f,Math.Min(Width,Height)/14f);
			// Clamping to ringwidth keeps radius-ringwidth from going negative on tiny controls.
			float cx=Math.Max(Width/2f,ringwidth);
			float cy=Math.Max(Height/2f,ringwidth);
			radius=Math.Min(cx,cy);
			center=new PointF(cx,cy);
			_disp=IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.ScaleAll(radius-ringwidth)*IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.Translate(cx,cy,0);
		}
		
		/// <summary>
		/// Draw the control
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			e.Graphics.SmoothingMode=SmoothingMode.AntiAlias;
			
			// The globe is built and rolled at radius 1 and only then mapped to pixels.
			IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 globalMatrix=_rot*_disp;
			using (Pen pen=new Pen(_mouseloc==MouseLocations.Sphere?Color.Blue:Color.Black))
			{
				
				int i;
				for (i=0;i<_globe.Length;i++)
				{
					// Only meridians 0 and 2 take the highlight pen; the rest stay gray.
					IxtaTiaUIControls.Drawing3D.IxtaTiaGraphics3D.DrawCurves(e.Graphics,i<4 && i%2==0?pen:Pens.Gray,globalMatrix.TransformPoints(_globe[i]),0f);
				}
				
				RectangleF ring=IxtaTiaUIControls.Drawing3D.IxtaTiaEnhanceGraphics.InnerCenteredSquare(ClientRectangle);
				
				
				ring.Inflate(-1,-1);			
				// The filled band is 2*ringwidth wide, the same width the hit test in
				// UpdateSphereAppearance treats as ring.
				IxtaTiaUIControls.Drawing3D.IxtaTiaEnhanceGraphics.FillRing(e.Graphics,SystemBrushes.Control,ring,ringwidth*2f);
				e.Graphics.DrawEllipse(Pens.Gray,ring.X-1,ring.Y-1,ring.Width,ring.Height);
				e.Graphics.DrawEllipse(Pens.White,ring.X,ring.Y,ring.Width,ring.Height);
				
				ring.Inflate(-ringwidth*2f,-ringwidth*2f);
				e.Graphics.DrawEllipse(Pens.Gray,ring.X-1,ring.Y-1,ring.Width,ring.Height);
				e.Graphics.DrawEllipse(Pens.White,ring.X,ring.Y,ring.Width,ring.Height);
				
				// This gray tick at the bottom marks the direction where Atan2 in OnMouseMove
				// returns 0.
				e.Graphics.DrawLine(Pens.Gray,ring.X+ring.Width/2,ring.Bottom,ring.X+ring.Width/2,ring.Bottom+ringwidth*2-2);
				// The same pen is reused for the Theta marker, thicker and coloured by the ring
				// state.
				pen.Width=2;
				pen.Color=_mouseloc==MouseLocations.Ring?Color.Blue:Color.Black;
				e.Graphics.DrawLine(pen,
				                    IxtaTiaUIControls.Drawing3D.Utility.PolarToCartesian(_roll.Theta,ring),
				                    IxtaTiaUIControls.Drawing3D.Utility.PolarToCartesian(_roll.Theta,RectangleF.Inflate(ring,ringwidth*2,ringwidth*2))
				                    );
			}
		}
		
		/// <summary>
		/// Handle mouse down event
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// The zone is fixed here at press time; while tracking, OnMouseMove does not re-test
			// it, so a sphere drag stays a sphere drag when the pointer crosses the ring.
			UpdateSphereAppearance();
			_tracking=true;
		}
		
		/// <summary>
		/// Update the mouse location and redraw if it has changed
		/// </summary>
		private void UpdateSphereAppearance()
		{
			MouseLocations old=_mouseloc;
			
			
			// Reads Control.MousePosition rather than event coordinates, so it also works from
			// OnMouseLeave. Distance below radius-2*ringwidth is sphere, below radius is ring,
			// otherwise out.
			float cr=IxtaTiaUIControls.Drawing3D.Utility.Distance(center,PointToClient(Control.MousePosition));
			_mouseloc=(cr<radius)?((cr<radius-ringwidth*2)?MouseLocations.Sphere:MouseLocations.Ring):MouseLocations.Out;
			
			// Repaints only when the zone changes, not on every move.
			if (old!=_mouseloc)
			{
				Refresh();
			}
		}
		
		/// <summary>
		/// Handle mouse move event
		/// </summary>
		/// <param name="e">Event Arguments</param>
		/// <remarks>While tracking the inner sphere the roll direction and roll amount are set
		/// from the mouse position, resulting in a new matrix.
		/// While tracking the ring the angle of the mouse position is set to Theta,
		/// resulting in a new matrix.</remarks>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			
			if (_tracking)
			{
				// Arguments are (dx, dy), so 0 points straight down and a pointer right of centre
				// gives PI/2.
				float angle=(float)Math.Atan2(e.X-center.X,e.Y-center.Y);
				
				if (_mouseloc==MouseLocations.Sphere)
				{
					// The value is in radians: distance over radius, capped at 1, times PI/2.
					// Half way to the edge gives PI/4; the edge and beyond give PI/2.
					_roll.RollAmount=(float)(Math.Min(1,IxtaTiaUIControls.Drawing3D.Utility.Distance(center,new PointF(e.X,e.Y))/radius)*Math.PI/2);
					_roll.RollDirection=angle;
				}
				else
					_roll.Theta=angle;
				
				_rot=_roll.GetMatrix();
				
				// Raised on every tracked move, before the repaint, whether or not the angles
				// differ.
				if (MatrixChanged!=null)
					MatrixChanged(this,new EventArgs());
				
				Refresh();
			}
			else
				UpdateSphereAppearance();
		}
		
		/// <summary>
		/// Handle mouse up event
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			_tracking=false;
			UpdateSphereAppearance();
		}
		/// <summary>
		/// Handle mouse leave
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			// Leaving the control ends the drag, so re-entering with the button held does not
			// resume it.
			_tracking=false;
			UpdateSphereAppearance();
		}
		
		/// <summary>
		/// Retrieves the matrix
		/// </summary>
		[Description("Ruft die Drehmatrix ab")]
		public IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 Matrix
		{
			get { return _rot;}
		}
		
		/// <summary>
		/// Get or set matrix generator parameters
		/// </summary>
		[Description("Ruft die Parameter zum erzeugen der Drehmatrix ab oder legt sie fest")]
		[Editor(typeof(RollEditor),typeof(UITypeEditor))]
		[DefaultValue(typeof(Roll),"0,0,0")]
		public Roll Roll
		{
			get { return _roll;}
			set {
				_roll=value;
				// Setting Roll recomputes the matrix and repaints but does not raise
				// MatrixChanged; only mouse drags do.
				_rot=_roll.GetMatrix();
				Refresh();
			}
		}
		
		/// <summary>
		/// This event is raised if a new Matrix has been created
		/// </summary>
		[Description("Tritt auf, wenn sich die Parameter geändert haben")]
		public event EventHandler MatrixChanged;
	}
	
	/// <summary>
	/// Represent a viewangle
	/// </summary>
	[Serializable]
	internal struct Roll
	{
		/// <summary>
		/// Empty Roll
		/// </summary>
		public readonly static Roll Empty=new Roll(0,0,0);
		
		/// <summary>
		/// Direction property. The direction of tilting.
		/// </summary>
		public float RollDirection;
		/// <summary>
		/// Angle.
		/// </summary>
		public float RollAmount;
		/// <summary>
		/// Rotation angle.
		/// </summary>
		public float Theta;
		
		public Roll(float direction, float amount, float theta)
		{
			RollDirection=direction;
			RollAmount=amount;
			Theta=theta;
		}
		
		/// <summary>
		/// Return rotationmatrix for the given parameters.
		/// </summary>
		public IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3 GetMatrix()
		{
			// The tilt is split into X and Y parts: direction 0 with amount a tilts only about X
			// by -a; direction PI/2 tilts only about Y by +a.
			return IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.RotateZ(Theta) * IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.RotateX(-(float)Math.Cos(RollDirection)*RollAmount) * IxtaTiaUIControls.Drawing3D.IxtaTiaMatrix3.RotateY((float)Math.Sin(RollDirection)*RollAmount);
		}
		/// <summary>
		/// Convert Roll to string.
		/// </summary>
		/// <returns>Print</returns>
		public override string ToString()
		{
			return string.Format("{{Richtung={0},Winkel={1},Theta={2}}}",RollDirection,RollAmount,Theta);
		}
	}
	
	/// <summary>
	/// Editor to manage <see cref="Roll"/> properties without writing each time a value
	/// </summary>
	internal class RollEditor:UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(value.GetType()!=typeof(Roll))
				return value;
			
			System.Windows.Forms.Design.IWindowsFormsEditorService wfes= (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
			
			if (wfes!=null)
			{
				// DropDownControl returns when the drop-down closes, so rr.Value reflects the
				// final scroll positions.
				RollSelector rr=new RollSelector((Roll)value);
				wfes.DropDownControl(rr);
				return rr.Value;
			}
			else
				return value;
		}
		
		
		/// <summary>
		/// An UITypeEditor must implement this member.
		/// </summary>
		/// <param name="context">the current context</param>
		/// <returns>true if we want to offer visual representation, false otherwise.</returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		/// <summary>
		/// An UITypeEditor must implement this member.
		/// </summary>
		/// <param name="e">a PaintValueEventArgs instance.</param>
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
		{
		}
		
		/// <summary>
		/// An UITypeEditor must implement this member
		/// </summary>
		/// <param name="context">the current <see cref="ITypeDescriptorContext"/>.</param>
		/// <returns>how do we want to edit our instance</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		/// <summary>
		/// Roll Selector Control
		/// </summary>
		internal class RollSelector:Panel
		{
			/// <summary>
			/// Create a new instance of the roll selector
			/// </summary>
			public RollSelector(Roll value):base()
			{
				Size=new Size(150,112);
				BackColor=SystemColors.Control;
				_lblTheta=new Label();
				_lblTheta.Location=new Point(8,8);
				_lblTheta.Size=new Size(134,16);
				_lblTheta.Text="Theta: 0°";
				Controls.Add(_lblTheta);
				_scrTheta=new IxtaTiaValueScrollBar();
				_scrTheta.Size=new Size(134,16);
				_scrTheta.Location=new Point(8,24);
				// Theta and direction run 0 to 360 degrees; amount runs -90 to 90. A drag left of
				// centre gives a negative angle, which is turned into the same angle in 0 to 360.
				_scrTheta.Maximum=360;
				_scrTheta.Minimum=0;
				_scrTheta.Value=(IxtaTiaUIControls.Drawing3D.Utility.RadiantsToDegree(value.Theta)+360)%360;
				_scrTheta.Scroll+=new ScrollEventHandler(OnThetaScroll);
				OnThetaScroll(_scrTheta);
				Controls.Add(_scrTheta);
				
				_lblDir=new Label();
				_lblDir.Location=new Point(8,40);
				_lblDir.Size=new Size(134,16);
				_lblDir.Text="Richtung: 0°";
				Controls.Add(_lblDir);
				_scrDir=new IxtaTiaValueScrollBar();
				_scrDir.Size=new Size(134,16);
				_scrDir.Location=new Point(8,56);
				_scrDir.Maximum=360;
				_scrDir.Minimum=0;
				_scrDir.Value=(IxtaTiaUIControls.Drawing3D.Utility.RadiantsToDegree(value.RollDirection)+360)%360;
				_scrDir.Scroll+=new ScrollEventHandler(OnDirScroll);
				OnDirScroll(_scrDir);
				Controls.Add(_scrDir);
				
				_lblAm=new Label();
				_lblAm.Location=new Point(8,72);
				_lblAm.Size=new Size(134,16);
				_lblAm.Text="Winkel: 0°";
				Controls.Add(_lblAm);
				_scrAm=new IxtaTiaValueScrollBar();
				_scrAm.Size=new Size(134,16);
				_scrAm.Location=new Point(8,88);
				_scrAm.Maximum=90;
				_scrAm.Minimum=-90;
				_scrAm.Value=IxtaTiaUIControls.Drawing3D.Utility.RadiantsToDegree(value.RollAmount);
				_scrAm.Scroll+=new ScrollEventHandler(OnAmScroll);
				OnAmScroll(_scrAm);
				Controls.Add(_scrAm);
			}
			
			/// <summary>
			/// Scroll handlers only update labels; the Roll is read back through Value when the
			/// drop-down closes.
			/// </summary>
			private void OnThetaScroll(IxtaTiaValueScrollBar sender)
			{
				_lblTheta.Text=string.Format("Theta: {0}°",_scrTheta.Value);
			}
			
			private void OnAmScroll(IxtaTiaValueScrollBar sender)
			{
				_lblAm.Text=string.Format("Winkel: {0}°",_scrAm.Value);
			}
			
			private void OnDirScroll(IxtaTiaValueScrollBar sender)
			{
				_lblDir.Text=string.Format("Richtung: {0}°",_scrDir.Value);
			}
			
			IxtaTiaValueScrollBar _scrTheta;
			IxtaTiaValueScrollBar _scrDir;
			IxtaTiaValueScrollBar _scrAm;
			Label _lblTheta;
			Label _lblDir;
			Label _lblAm;
			
			public Roll Value
			{
				get
				{
					// Arguments follow the Roll constructor order: direction, amount, theta, each
					// converted back to radians.
					return new Roll(IxtaTiaUIControls.Drawing3D.Utility.DegreeToRadiants(_scrDir.Value),IxtaTiaUIControls.Drawing3D.Utility.DegreeToRadiants(_scrAm.Value),IxtaTiaUIControls.Drawing3D.Utility.DegreeToRadiants(_scrTheta.Value));
				}
			}
		}
	}
}
