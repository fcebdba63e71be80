/*
 * Runs the main window of a fractal viewer. A list of fractal types on the left feeds a display
 * that draws the chosen fractal, using a color table built from the gradient toolbar. The
 * constructor registers the fractal types and then calls Init. Init reads the settings, loads the
 * saved gradients and can open a file named on the command line. Choosing a fractal ties its
 * view's change event to the status bar labels and turns on the save, export and center buttons,
 * which start disabled. Fractals are saved and opened with BinaryFormatter, with the read limited
 * by a binder. On closing, the gradients and settings are written back.
 */
namespace PriraFen
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Runtime.Serialization.Formatters.Binary;

	using System.IO;

	using System.ComponentModel;

	using Valdavan.UI.IxtaTiaSpecialMenu;

	using PriraFen.Klassen;
	using PriraFen.Klassen.VariFormelDialog;
	using PelraRo;
	using PriraFen.Controls;
	using PriraFen.Fractals;

	using Valdavan.UI.IxtaTiaUIControls.Colors;
	using Valdavan.UI.IxtaTiaToolBars;


	public class PriraFenMain : System.Windows.Forms.Form
	{

		#region .    Template    .

		/// <summary>
		/// Set by LicenseManager.Validate in the constructor; Dispose treats a non-null value as
		/// the sign that the license and the components still need disposing.
		/// </summary>
		private License _license = null;

		#endregion . Template .


		#region .    Fields   .

		/// <summary>
		/// Formula holder that gets the variables r, i, x and y in Init.
		/// </summary>
		private VariFormel fml = new VariFormel();
		/// <summary>
		/// Gets a new filter bound to fractalDisplay1 on each activation, and that filter is
		/// removed again on deactivation.
		/// </summary>
		private ControlMessageFilter _filter;

		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Settings file Ini.xml in the program directory: Init reads it and recovers it when the
		/// read fails, and Exit writes it.
		/// </summary>
		private Store _store = new Store(Store.ProgramDirectory + @"Ini.xml");

		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarHome xpToolBarHome1;

		private PelraRo.FractalDisplay fractalDisplay1;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator xpToolBarSeparator1;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator xpToolBarSeparator3;
		private System.Windows.Forms.ContextMenu ctx;
		private System.Windows.Forms.MenuItem ctxTb;
		private System.Windows.Forms.MenuItem ctxTbStd;
		private System.Windows.Forms.MenuItem ctxTbTool;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar xpToolBarStd;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar xpToolBox;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator xpToolBarSeparator4;
        private Valdavan.UI.IxtaTiaSpecialMenu.IxtaTiaSpecialMenuProvider specialMenuProvider1;
		private System.Windows.Forms.MenuItem ctxQ20;
		private System.Windows.Forms.MenuItem ctxQ100;
		private System.Windows.Forms.MenuItem ctxQ200;
		private System.Windows.Forms.MenuItem ctxQ400;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnPointer;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnNew;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnOpen;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnSave;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnExport;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnCenter;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnHelp;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnBuffer;
		private System.Windows.Forms.OpenFileDialog od;
		private System.Windows.Forms.SaveFileDialog sd;

		private IxtaTiaColorDialogExtend cd = new IxtaTiaColorDialogExtend();
		private System.Windows.Forms.ImageList imageList1;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar xpToolBar21;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarLabel xpToolBarLabel3;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSpace xpToolBarSpace1;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnColor;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarDockManager xpToolBarDockManager1;

		private XPToolBarGradientSelect gradientSelect;
        private PriraFen.Controls.FractalCollection fractalCollection1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelX;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAngle;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelY;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelZoomX;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelZoomY;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton _btnExportHiRes;
		private Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton xpToolBarButton1;

		#endregion . Fields .


		

		/// <summary>
		/// InitializeComponent must run first, because the fractal list, the event wiring and Init
		/// all use the controls it creates.
		/// </summary>
		public PriraFenMain( string file )
		{
			InitializeComponent();
			// LicenseManager.Validate throws when no valid license is granted, so the form is
			// never built in that case.
			_license = LicenseManager.Validate( typeof(PriraFenMain), this );

			Activated += new EventHandler( Form1_Activated );

			Deactivate += new EventHandler( Form1_Deactivate );

			// The order of these calls sets the order of the types in the collection; picking one
			// raises FractalChanged, which puts it on the display.
			this.fractalCollection1.FractalList.Add( new Fractals.MandelbrotSet() );
			this.fractalCollection1.FractalList.Add( new Fractals.JuliaSet() );
			this.fractalCollection1.FractalList.Add( new CustomFractal() );
			this.fractalCollection1.FractalList.Add( new MandelbrotSetEx() );
			this.fractalCollection1.FractalList.Add( new Manowarj() );
			this.fractalCollection1.FractalList.Add( new Newton() );
			this.fractalCollection1.FractalList.Add( new Spider() );
			this.fractalCollection1.FractalList.Add( new FourthPowerJuliaSet() );
			this.fractalCollection1.FractalList.Add( new MandelzPower() );
			this.fractalCollection1.FractalList.Add( new Manowar() );
			this.fractalCollection1.FractalList.Add( new Marks_Mandel() );
			this.fractalCollection1.FractalList.Add( new Magnet2m() );
			this.fractalCollection1.FractalList.Add( new Magnet1j() );

			this.fractalCollection1.FractalList.Add( new Magnet1m() );
			this.fractalCollection1.FractalList.Add( new Magnet2j() );
			this.fractalCollection1.FractalList.Add( new Barnsleyj1() );
			this.fractalCollection1.FractalList.Add( new Barnsleyj2() );
			this.fractalCollection1.FractalList.Add( new Barnsleyj3() );
			this.fractalCollection1.FractalList.Add( new Barnsleym1() );
			this.fractalCollection1.FractalList.Add( new Barnsleym2() );
			this.fractalCollection1.FractalList.Add( new Barnsleym3() );

			this.fractalCollection1.FractalList.Add( new Escher_Julia() );
			this.fractalCollection1.FractalList.Add( new Unity() );
			this.fractalCollection1.FractalList.Add( new Lambda_fn_fn1() );
			this.fractalCollection1.FractalList.Add( new Cmplx_Marks_Jul() );
			this.fractalCollection1.FractalList.Add( new Cmplx_Marks_Mand() );
			this.fractalCollection1.FractalList.Add( new Mandelbrot_Equivalent() );
			this.fractalCollection1.FractalList.Add( new Forthy_Basin() );
			this.fractalCollection1.FractalList.Add( new Julfn_Exp() );
			this.fractalCollection1.FractalList.Add( new Julfn_zslqsrd() );
			this.fractalCollection1.FractalList.Add( new Julia_fn_and_fn1() );
			this.fractalCollection1.FractalList.Add( new Jul_Z_zpwr() );
			this.fractalCollection1.FractalList.Add( new Lambda_fn() );
			this.fractalCollection1.FractalList.Add( new Lambda() );
			this.fractalCollection1.FractalList.Add( new Mandel_fn_fn1() );
			this.fractalCollection1.FractalList.Add( new Mandel_fn() );
			this.fractalCollection1.FractalList.Add( new Man_fn_exp() );
			this.fractalCollection1.FractalList.Add( new Manzz_Pwr() );
			this.fractalCollection1.FractalList.Add( new Marks_Mandel_Pwr() );
			this.fractalCollection1.FractalList.Add( new fn_z_fn_pix() );
			this.fractalCollection1.FractalList.Add( new Fn_z_z() );
			this.fractalCollection1.FractalList.Add( new Fn1_Fn2() );
			this.fractalCollection1.FractalList.Add( new FnZ_Z() );
			this.fractalCollection1.FractalList.Add( new sqr_1_fn() );
			this.fractalCollection1.FractalList.Add( new sqr_fn() );
			this.fractalCollection1.FractalList.Add( new Tetrate() ); 
			this.fractalCollection1.FractalList.Add( new Tims_Error() );


			// Init runs last so that a file opened from the command line is added to a collection
			// that already holds the built-in types.
			this.Init( file );
		}

		#region .    Methods    .

		private void Form1_Deactivate( object sender, EventArgs e )
		{
			// Taking the filter out while another window has focus keeps it from seeing that
			// window's messages.
			Application.RemoveMessageFilter( this._filter );
		}

		private void Form1_Activated( object sender, EventArgs e )
		{
			// The filter removed at the last deactivation is replaced by a new one bound to the
			// display.
			this._filter = new ControlMessageFilter( this.fractalDisplay1 );
			Application.AddMessageFilter( this._filter );
		}

		protected override void Dispose( bool disposing )
		{
			// Setting _license to null makes a second Dispose(true) skip both the license and the
			// components.
			if( disposing && ( this._license != null ) )
			{
				this._license.Dispose();
				this._license = null;

				if(this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and lays out the controls and wires their handlers. Save, both Export buttons,
		/// Center and the gradient box start disabled until fractalCollection1_FractalChanged
		/// enables them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriraFenMain));
			this.panel1 = new System.Windows.Forms.Panel();
			this.xpToolBarHome1 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarHome();
			this.xpToolBox = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar();
			this._btnPointer = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.xpToolBarSeparator4 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator();
			this._btnBuffer = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.xpToolBarDockManager1 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarDockManager();
			this.xpToolBarStd = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar();
			this._btnNew = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this._btnOpen = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this._btnSave = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this._btnExport = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this._btnExportHiRes = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.xpToolBarSeparator1 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator();
			this._btnCenter = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.xpToolBarSeparator3 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSeparator();
			this._btnHelp = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.xpToolBar21 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBar();
			this.xpToolBarLabel3 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarLabel();
			this.gradientSelect = new PriraFen.XPToolBarGradientSelect();
			this.xpToolBarSpace1 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarSpace();
			this._btnColor = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.ctx = new System.Windows.Forms.ContextMenu();
			this.ctxTb = new System.Windows.Forms.MenuItem();
			this.ctxTbStd = new System.Windows.Forms.MenuItem();
			this.ctxTbTool = new System.Windows.Forms.MenuItem();
			this.ctxQ20 = new System.Windows.Forms.MenuItem();
			this.ctxQ100 = new System.Windows.Forms.MenuItem();
			this.ctxQ200 = new System.Windows.Forms.MenuItem();
			this.ctxQ400 = new System.Windows.Forms.MenuItem();
			this.specialMenuProvider1 = new Valdavan.UI.IxtaTiaSpecialMenu.IxtaTiaSpecialMenuProvider();
			this.od = new System.Windows.Forms.OpenFileDialog();
			this.sd = new System.Windows.Forms.SaveFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelX = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelY = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelAngle = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelZoomX = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelZoomY = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.xpToolBarButton1 = new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarButton();
			this.fractalDisplay1 = new PelraRo.FractalDisplay(this.components);
			this.fractalCollection1 = new PriraFen.Controls.FractalCollection();
			this.panel1.SuspendLayout();
			this.xpToolBarHome1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xpToolBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xpToolBarStd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xpToolBar21)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.fractalCollection1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(183, 517);
			this.panel1.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "" );
			// 
			// xpToolBarHome1
			// 
			this.xpToolBarHome1.Controls.Add( this.xpToolBox );
			this.xpToolBarHome1.Controls.Add( this.xpToolBarStd );
			this.xpToolBarHome1.Controls.Add( this.xpToolBar21 );
			this.xpToolBarHome1.ContextMenu = this.ctx;
			this.xpToolBarHome1.Dock = System.Windows.Forms.DockStyle.Top;
			this.xpToolBarHome1.DockManager = this.xpToolBarDockManager1;
			this.xpToolBarHome1.Location = new System.Drawing.Point(0, 0);
			this.xpToolBarHome1.MinSize = 0;
			this.xpToolBarHome1.Name = "xpToolBarHome1";
			this.xpToolBarHome1.Size = new System.Drawing.Size(792, 27);
			// 
			// xpToolBox
			// 
			this.xpToolBox.Buttons.AddRange( new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarControl[] {
																																						this._btnPointer,
																																						this.xpToolBarSeparator4,
																																						this._btnBuffer} );
			this.xpToolBox.DockManager = this.xpToolBarDockManager1;
			this.xpToolBox.ExtensionButtonText = "Weitere Optionen";
			this.xpToolBox.Location = new System.Drawing.Point(570, 2);
			this.xpToolBox.Name = "xpToolBox";
			this.xpToolBox.PreferredDockLocation = new System.Drawing.Point(570, 14);
			this.xpToolBox.Size = new System.Drawing.Size(65, 25);
			this.xpToolBox.ToolBarTitle = "ToolBox";
			this.xpToolBox.Visible = false;
			this.xpToolBox.ButtonClick += new Valdavan.UI.IxtaTiaToolBars.ButtonClickEH(this.xpToolBox_ButtonClick);
			// 
			// _btnPointer
			// 
			this._btnPointer.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnPointer.Glyph" ) ) );
			this._btnPointer.Pushed = true;
			// 
			// _btnBuffer
			// 
			this._btnBuffer.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnBuffer.Glyph" ) ) );
			this._btnBuffer.Pushed = true;
			// 
			// xpToolBarStd
			// 
			this.xpToolBarStd.Buttons.AddRange( new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarControl[] {
																																						this._btnNew,
																																						this._btnOpen,
																																						this._btnSave,
																																						this._btnExport,
																																						this._btnExportHiRes,
																																						this.xpToolBarSeparator1,
																																						this._btnCenter,
																																						this.xpToolBarSeparator3,
																																						this._btnHelp} );
			this.xpToolBarStd.DockManager = this.xpToolBarDockManager1;
			this.xpToolBarStd.ExtensionButtonText = "";
			this.xpToolBarStd.HasCloseButton = false;
			this.xpToolBarStd.Location = new System.Drawing.Point(2, 2);
			this.xpToolBarStd.Name = "xpToolBarStd";
			this.xpToolBarStd.PreferredDockLocation = new System.Drawing.Point(2, 14);
			this.xpToolBarStd.Size = new System.Drawing.Size(194, 25);
			this.xpToolBarStd.ToolBarTitle = "Standard";
			this.xpToolBarStd.ButtonClick += new Valdavan.UI.IxtaTiaToolBars.ButtonClickEH(this.xpToolBarStd_ButtonClick);
			// 
			// _btnNew
			// 
			this._btnNew.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnNew.Glyph" ) ) );
			this._btnNew.ToolTipText = "New";
			// 
			// _btnOpen
			// 
			this._btnOpen.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnOpen.Glyph" ) ) );
			this._btnOpen.ToolTipText = "Open";
			// 
			// _btnSave
			// 
			this._btnSave.Enabled = false;
			this._btnSave.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnSave.Glyph" ) ) );
			this._btnSave.ToolTipText = "Save";
			// 
			// _btnExport
			// 
			this._btnExport.Enabled = false;
			this._btnExport.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnExport.Glyph" ) ) );
			this._btnExport.ToolTipText = "Export standard";
			// 
			// _btnExportHiRes
			// 
			this._btnExportHiRes.Enabled = false;
			this._btnExportHiRes.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnExportHiRes.Glyph" ) ) );
			this._btnExportHiRes.ToolTipText = "Export for custom resolution";
			// 
			// _btnCenter
			// 
			this._btnCenter.Enabled = false;
			this._btnCenter.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnCenter.Glyph" ) ) );
			this._btnCenter.ToolTipText = "Center";
			// 
			// _btnHelp
			// 
			this._btnHelp.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnHelp.Glyph" ) ) );
			this._btnHelp.ToolTipText = "About";
			// 
			// xpToolBar21
			// 
			this.xpToolBar21.Buttons.AddRange( new Valdavan.UI.IxtaTiaToolBars.IxtaTiaToolBarControl[] {
																																							this.xpToolBarLabel3,
																																							this.gradientSelect,
																																							this.xpToolBarSpace1,
																																							this._btnColor} );
			this.xpToolBar21.DockManager = this.xpToolBarDockManager1;
			this.xpToolBar21.HasCloseButton = false;
			this.xpToolBar21.Location = new System.Drawing.Point(197, 2);
			this.xpToolBar21.Name = "xpToolBar21";
			this.xpToolBar21.PreferredDockLocation = new System.Drawing.Point(197, 14);
			this.xpToolBar21.Size = new System.Drawing.Size(367, 25);
			this.xpToolBar21.ToolBarTitle = "Gradient";
			this.xpToolBar21.ButtonClick += new Valdavan.UI.IxtaTiaToolBars.ButtonClickEH(this.xpToolBar21_ButtonClick);
			// 
			// xpToolBarLabel3
			// 
			this.xpToolBarLabel3.Text = "Gradient:";
			this.xpToolBarLabel3.Vertical = false;
			this.xpToolBarLabel3.Width = 70;
			// 
			// gradientSelect
			// 
			this.gradientSelect.Inner.Enabled = false;
			this.gradientSelect.Inner.Location = new System.Drawing.Point(79, 2);
			this.gradientSelect.Inner.Name = "";
			this.gradientSelect.Inner.Size = new System.Drawing.Size(250, 21);
			this.gradientSelect.Inner.TabIndex = 2;
			this.gradientSelect.Inner.Changed += new PriraFen.Controls.GradiendSelectEventHandler(this.gradientSelect_Inner_Changed);
			this.gradientSelect.Inner.SelectionChanged += new PriraFen.Controls.GradiendSelectEventHandler(this.gradientSelect_Inner_SelectionChanged);
			this.gradientSelect.Width = 250;
			// 
			// xpToolBarSpace1
			// 
			this.xpToolBarSpace1.Width = 10;
			// 
			// _btnColor
			// 
			this._btnColor.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "_btnColor.Glyph" ) ) );
			// 
			// ctx
			// 
			this.ctx.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
																																				 this.ctxTb} );
			// 
			// ctxTb
			// 
			this.ctxTb.Index = 0;
			this.ctxTb.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
																																 this.ctxTbStd,
																																 this.ctxTbTool} );
			this.specialMenuProvider1.SetNewStyleActive( this.ctxTb, true );
			this.ctxTb.OwnerDraw = true;
			this.ctxTb.Text = "Toolbars";
			this.ctxTb.Popup += new System.EventHandler(this.ctxTb_Popup);
			// 
			// ctxTbStd
			// 
			this.ctxTbStd.Index = 0;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxTbStd, true );
			this.ctxTbStd.OwnerDraw = true;
			this.ctxTbStd.Text = "Standard";
			this.ctxTbStd.Click += new System.EventHandler(this.ctxTbStd_Click);
			// 
			// ctxTbTool
			// 
			this.ctxTbTool.Index = 1;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxTbTool, true );
			this.ctxTbTool.OwnerDraw = true;
			this.ctxTbTool.Text = "ToolBox";
			this.ctxTbTool.Click += new System.EventHandler(this.ctxTbTool_Click);
			// 
			// ctxQ20
			// 
			this.ctxQ20.Checked = true;
			this.ctxQ20.Index = -1;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxQ20, true );
			this.ctxQ20.OwnerDraw = true;
			this.ctxQ20.RadioCheck = true;
			this.ctxQ20.Text = "20 fach";
			this.ctxQ20.Click += new System.EventHandler(this.ctxQ20_Click);
			// 
			// ctxQ100
			// 
			this.ctxQ100.Index = -1;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxQ100, true );
			this.ctxQ100.OwnerDraw = true;
			this.ctxQ100.RadioCheck = true;
			this.ctxQ100.Text = "100 fach";
			this.ctxQ100.Click += new System.EventHandler(this.ctxQ20_Click);
			// 
			// ctxQ200
			// 
			this.ctxQ200.Index = -1;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxQ200, true );
			this.ctxQ200.OwnerDraw = true;
			this.ctxQ200.RadioCheck = true;
			this.ctxQ200.Text = "200 fach";
			this.ctxQ200.Click += new System.EventHandler(this.ctxQ20_Click);
			// 
			// ctxQ400
			// 
			this.ctxQ400.Index = -1;
			this.specialMenuProvider1.SetNewStyleActive( this.ctxQ400, true );
			this.ctxQ400.OwnerDraw = true;
			this.ctxQ400.RadioCheck = true;
			this.ctxQ400.Text = "400 fach";
			this.ctxQ400.Click += new System.EventHandler(this.ctxQ20_Click);
			// 
			// specialMenuProvider1
			// 
			this.specialMenuProvider1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 128);
			this.specialMenuProvider1.OwnerForm = this;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
						this.toolStripStatusLabelX,
						this.toolStripStatusLabelY,
						this.toolStripStatusLabelAngle,
						this.toolStripStatusLabelZoomX,
						this.toolStripStatusLabelZoomY});
			this.statusStrip1.Location = new System.Drawing.Point(0, 544);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(792, 22);
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(576, 17);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabelX
			// 
			this.toolStripStatusLabelX.Name = "toolStripStatusLabelX";
			this.toolStripStatusLabelX.Size = new System.Drawing.Size(26, 17);
			this.toolStripStatusLabelX.Text = "X: 0";
			// 
			// toolStripStatusLabelY
			// 
			this.toolStripStatusLabelY.Name = "toolStripStatusLabelY";
			this.toolStripStatusLabelY.Size = new System.Drawing.Size(26, 17);
			this.toolStripStatusLabelY.Text = "Y: 0";
			// 
			// toolStripStatusLabelAngle
			// 
			this.toolStripStatusLabelAngle.Name = "toolStripStatusLabelAngle";
			this.toolStripStatusLabelAngle.Size = new System.Drawing.Size(47, 17);
			this.toolStripStatusLabelAngle.Text = "Angle: 0";
			// 
			// toolStripStatusLabelZoomX
			// 
			this.toolStripStatusLabelZoomX.Name = "toolStripStatusLabelZoomX";
			this.toolStripStatusLabelZoomX.Size = new System.Drawing.Size(51, 17);
			this.toolStripStatusLabelZoomX.Text = "zoomX: 0";
			// 
			// toolStripStatusLabelZoomY
			// 
			this.toolStripStatusLabelZoomY.Name = "toolStripStatusLabelZoomY";
			this.toolStripStatusLabelZoomY.Size = new System.Drawing.Size(51, 17);
			this.toolStripStatusLabelZoomY.Text = "zoomY: 0";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(183, 27);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 517);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// xpToolBarButton1
			// 
			this.xpToolBarButton1.Glyph = ( (System.Drawing.Bitmap)( resources.GetObject( "xpToolBarButton1.Glyph" ) ) );
			this.xpToolBarButton1.ToolTipText = "Export";
			// 
			// fractalDisplay1
			// 
			this.fractalDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fractalDisplay1.Fractal = null;
			this.fractalDisplay1.Iterations = 0;
			this.fractalDisplay1.Location = new System.Drawing.Point(183, 27);
			this.fractalDisplay1.Name = "fractalDisplay1";
			this.fractalDisplay1.Size = new System.Drawing.Size(609, 517);
			this.fractalDisplay1.TabIndex = 3;
			// 
			// fractalCollection1
			// 
			this.fractalCollection1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.fractalCollection1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fractalCollection1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.fractalCollection1.Location = new System.Drawing.Point(0, 0);
			this.fractalCollection1.Name = "fractalCollection1";
			this.fractalCollection1.Size = new System.Drawing.Size(183, 517);
			this.fractalCollection1.TabIndex = 0;
			this.fractalCollection1.FractalChanged += new System.EventHandler(this.fractalCollection1_FractalChanged);
			this.fractalCollection1.Load += new System.EventHandler(this.fractalCollection1_Load);
			// 
			// PriraFenMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.fractalDisplay1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.xpToolBarHome1);
			this.Controls.Add(this.statusStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "PriraFenMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PriraFen";
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.panel1.ResumeLayout(false);
			this.xpToolBarHome1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xpToolBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xpToolBarStd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xpToolBar21)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region .  Starter   .

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its dialogs and controls.
		/// </summary>
		[STAThread]
		static void Main( string[] vals )
		{
			// The splash window is shown and its messages are pumped so that it paints before the
			// slow construction of the main window.
			Splashfrm frm = new Splashfrm();
			frm.Show();
			frm.Refresh();
			Application.DoEvents();

			Application.EnableVisualStyles();
			// When InstallUpdates returns true, Main returns without building or running the main
			// window.
			if( Updater.InstallUpdates() == true )
				return;
		
            // The arguments are joined with spaces so that a path split at its spaces comes back
            // whole: the arguments "a" and "b.x" give "a b.x". No arguments give "", which Init
            // treats as no file.
            PriraFenMain main = new PriraFenMain( vals != null && vals.Length > 0 ? string.Join( " ", vals ) : "" );
			frm.Close();
			frm.Dispose();

			Application.Run( main );
		}

		#endregion . Starter .

		/// <summary>
		/// The order matters: settings come first, then the formula variables, the open-dialog
		/// filter and the gradients. The file is opened last.
		/// </summary>
		private void Init( string file )
		{
			// A failed read falls back to Recover instead of stopping startup.
			if( !_store.Read() )
				_store.Recover();

			fml.NeuV( new VariFormel.Variable( "r", 0 ) );
			fml.NeuV( new VariFormel.Variable( "i", 0 ) );
			fml.NeuV( new VariFormel.Variable( "x", 0 ) );
			fml.NeuV( new VariFormel.Variable( "y", 0 ) );

			od.Filter = Utility.VariComplexFilter;
			// Gradient.grd is the same file that Exit writes, so gradient edits carry over between
			// runs.
			gradientSelect.Inner.Items.SetArray( VariComplexIO.GradientFromFile( Store.ProgramDirectory + "Gradient.grd" ) );

			// "" means no file was given on the command line.
			if( file != "" )
				Open( file );
		}

		/// <summary>
		/// Stops the display's rendering, then writes the gradient list and the settings back to
		/// the files Init read.
		/// </summary>
		private void Exit()
		{
			fractalDisplay1.Stop();

			VariComplexIO.GradientToFile( Store.ProgramDirectory + "Gradient.grd", gradientSelect.Inner.Items.ToArray() );

			_store.Write();
		}

		protected override void OnClosing( CancelEventArgs e )
		{
			// Exit runs before base.OnClosing raises Closing, so it has already run even if a
			// handler cancels the close.
			Exit();
			base.OnClosing( e );
		}

		private void ctxTb_Popup( object sender, EventArgs e )
		{
			// Syncs the check marks with the toolbars' actual visibility each time the submenu
			// opens, since visibility can change without these items.
			ctxTbStd.Checked = xpToolBarStd.Visible;
			ctxTbTool.Checked = xpToolBox.Visible;
		}

		private void ctxTbStd_Click( object sender, EventArgs e )
		{
			// The chained assignment flips the toolbar's visibility and gives the check mark the
			// same new value.
			ctxTbStd.Checked = xpToolBarStd.Visible = !ctxTbStd.Checked;
		}

		private void ctxTbTool_Click( object sender, EventArgs e )
		{
			ctxTbTool.Checked = xpToolBox.Visible = !ctxTbTool.Checked;
		}


		private void fractalDisplay1_Processing( string message )
		{
		}

		/// <summary>
		/// Reuses the splash form as an about box, with button1 shown. Any exception is swallowed,
		/// so a failure simply shows nothing.
		/// </summary>
		private void ShowHelp()
		{
			try
			{
				Splashfrm frm = new Splashfrm();
				frm.button1.Visible = true;
				frm.ShowDialog();
			}
			catch
			{}
		}

		/// <summary>
		/// Picks the action by comparing the clicked control with each button by reference. A
		/// cancelled Open dialog and Center without a fractal fall through and do nothing.
		/// </summary>
		private void xpToolBarStd_ButtonClick( IxtaTiaToolBar sender, IxtaTiaToolBarButtonBase ctl )
		{
			if( ctl == _btnNew )
			{
				Neu();
				return;
			}
			else if( ctl == _btnOpen )
			{
				if( od.ShowDialog() == DialogResult.OK )
				{
					Open( od.FileName );
					return;
				}
			}
			else if( ctl == _btnSave )
			{
				Save();
				return;
			}
			else if( ctl == _btnExport )
			{
				ExportImage();
				return;
			}
			else if( ctl == _btnExportHiRes )
			{
				ExportImageHiRes();
				return;
			}
			else if( ctl == _btnCenter )
			{
				if( fractalDisplay1.Fractal != null )
				{
					// Resets the view with Move(0, 0, 1, 1), then redraws at once.
					fractalDisplay1.Fractal.View.Move(0, 0, 1, 1);
					fractalDisplay1.Refresh();

					return;
				}
			}
			else if( ctl == _btnHelp )
			{
				ShowHelp();
			}
		}

		/// <summary>
		/// DoEvents handles pending messages before the form is disabled. A wait cursor shows while
		/// the form is disabled and the default cursor returns on enable.
		/// </summary>
		private void EnableUI( bool enable )
		{
			Application.DoEvents();
			this.Enabled = enable;
			this.Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
		}

		/// <summary>
		/// Takes the display's current bitmap as the preview in the export dialog. Files are
		/// written only when the chosen folder exists and both an image type and a file format were
		/// picked.
		/// </summary>
		public void ExportImage()
		{
			Bitmap bitmap = fractalDisplay1.GetBitmap();

			using( Valdavan.UI.IxtaTiaCanvas.IxtaTiaExportForm frm = new Valdavan.UI.IxtaTiaCanvas.IxtaTiaExportForm() )
			{
				frm.pictureBox.Image = bitmap;

				if( frm.ShowDialog(this) == DialogResult.OK )
				{
					if( Directory.Exists( frm.Path ) &&
						frm.FileFormat != Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.None &&
						frm.ImageType != Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType.None )
					{
						Application.DoEvents();

						ConvertThumbnailImage( bitmap, frm.ImageType, frm.FileFormat, frm.Path );
					}
				}
			}
		}

		/// <summary>
		/// HiResExportForm gets the fractal and the display's client rectangle. Its Bitmap then
		/// goes through the same export dialog and checks as ExportImage.
		/// </summary>
		private void ExportImageHiRes()
		{
			using( HiResExportForm hiResFrm = new HiResExportForm(fractalDisplay1.Fractal,
                fractalDisplay1.ClientRectangle) )
			{
				if( hiResFrm.ShowDialog( this ) == DialogResult.OK )
				{
					using( Valdavan.UI.IxtaTiaCanvas.IxtaTiaExportForm frm = new Valdavan.UI.IxtaTiaCanvas.IxtaTiaExportForm() )
					{
						frm.pictureBox.Image = hiResFrm.Bitmap;

						if( frm.ShowDialog(this) == DialogResult.OK )
						{
							if( Directory.Exists( frm.Path ) &&
								frm.FileFormat != Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.None &&
								frm.ImageType != Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType.None )
							{
								Application.DoEvents();

								ConvertThumbnailImage( hiResFrm.Bitmap, frm.ImageType, frm.FileFormat, frm.Path );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Treats imageType as flags and makes one set of files for each flag that is set. Color
		/// plus Grayscale with Png plus Jpeg gives four files, named from the fractal's Name plus
		/// "_Color_" or "_Grayscale_". The grayscale and monochrome copies are disposed after
		/// export; the bitmap passed in is not.
		/// </summary>
		private void ConvertThumbnailImage( Bitmap bitmap,
											Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType imageType,
											Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat fileFormat,
											string path )
		{
			if( ( imageType & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType.Color ) != 0 )
			{
				ExportToFileFormat( bitmap, fileFormat, path, fractalDisplay1.Fractal.Name + "_Color_" );
			}
			if( ( imageType & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType.Grayscale ) != 0 )
			{
				using( Bitmap gray = Valdavan.Shared.Drawing.IxtaTiaControlPaint.GetGrayscaleBitmap( bitmap ) )
				ExportToFileFormat( gray, fileFormat, path, fractalDisplay1.Fractal.Name + "_Grayscale_" );
			}
			if( ( imageType & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageType.Monochrome ) != 0 )
			{
				using( Bitmap mono = Valdavan.Shared.Drawing.IxtaTiaControlPaint.GetMonochromeBitmap( bitmap ) )
				ExportToFileFormat( mono, fileFormat, path, fractalDisplay1.Fractal.Name + "_Monochrome_" );
			}
		}

		/// <summary>
		/// Creates the folder if it is missing, then saves one file for each format flag that is
		/// set. Each file gets its own unused name from GetUniqueFileName.
		/// </summary>
		private void ExportToFileFormat( Bitmap bmp,
										 Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat fileFormat,
										 string path,
										 string filename )
		{
			if( !Directory.Exists( path ) )
				Directory.CreateDirectory( path );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Bmp ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "bmp", 0 ), ImageFormat.Bmp );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Emf ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "emf", 0 ), ImageFormat.Emf );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Exif ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "exif", 0 ), ImageFormat.Exif );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Gif ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "gif", 0 ), ImageFormat.Gif );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Jpeg ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "jpg", 0 ), ImageFormat.Jpeg );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Png ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "png", 0 ), ImageFormat.Png );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Tiff ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "tiff", 0 ), ImageFormat.Tiff );

			if( ( fileFormat & Valdavan.UI.IxtaTiaCanvas.IxtaTiaImageFileFormat.Wmf ) != 0 )
				bmp.Save( GetUniqueFileName( path, filename, "wmf", 0 ), ImageFormat.Wmf );
		}

		/// <summary>
		/// A postfix of 0 adds no suffix. Path "out", name "Julia_Color_", extension "png" and
		/// postfix 2 give out\Julia_Color__2.png, with a double underscore because the prefix ends
		/// in "_".
		/// </summary>
		private string GetCurrentFileName( string path,
										   string filename,
										   string extension,
										   int postfix )
		{
			return Path.Combine( path, filename + ( postfix > 0 ? "_" + postfix.ToString() : "" ) + "." + extension );
		}

		/// <summary>
		/// Counts up from defaultCount by recursion until a name is free. If X.png and X_1.png
		/// exist, starting at 0 returns X_2.png. Each existing file adds one level of recursion.
		/// </summary>
		private string GetUniqueFileName( string path,
										  string filename,
										  string extension,
										  int defaultCount )
		{
			string currFileName = GetCurrentFileName( path, filename, extension, defaultCount );

			if( File.Exists( currFileName ) )
				currFileName = GetUniqueFileName( path, filename, extension, ++defaultCount );

			return currFileName;
		}

		/// <summary>
		/// "New" starts another instance of the executable with no arguments; this window keeps its
		/// fractal.
		/// </summary>
		private void Neu()
		{
			Process.Start( Application.ExecutablePath );
		}

		/// <summary>
		/// Reads a fractal saved by Save. A result that is not an AbstractFractal, or any
		/// exception, including one from FractalBinder, shows "Bad file". A good fractal is added
		/// to the collection.
		/// </summary>
		private void Open( string file )
		{
			try
			{
				using( FileStream fs = new FileStream( file, FileMode.Open, FileAccess.Read ) )
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new FractalBinder();
					AbstractFractal fractal = bf.Deserialize( fs ) as AbstractFractal;

					if( fractal != null )
					{
						this.fractalCollection1.AddFractal( fractal );
					}
					else
					{
						MessageBox.Show( "Bad file" );
						return;
					}
				}
			}
			catch
			{
				MessageBox.Show( "Bad file" );
				return;
			}
		}

		/// <summary>
		/// Lets Open make only what Save writes: a fractal of this program, the types of its fields
		/// and the holders in which BinaryFormatter writes the fractal's function delegates. Any
		/// other type ends the read as a bad file.
		/// </summary>
		private class FractalBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Besides fractal types, these are the only exact types allowed. The first eight are
			/// field types of fractals; the last three are runtime types, looked up by name in the
			/// assembly that defines Delegate, that hold delegate data in the stream.
			/// </summary>
			private static readonly Type[] _fields = { typeof( Exocortex.DSP.Complex ), typeof( PelraRo.View ), typeof( BailoutTestType ),
				typeof( RenderMode ), typeof( FractalFunctionType ), typeof( MandelbrotEquationType ), typeof( PlaneType ), typeof( Color ),
				typeof( Delegate ).Assembly.GetType( "System.DelegateSerializationHolder" ),
				typeof( Delegate ).Assembly.GetType( "System.DelegateSerializationHolder+DelegateEntry" ),
				typeof( Delegate ).Assembly.GetType( "System.Reflection.MemberInfoSerializationHolder" ) };

			/// <summary>
			/// Only the simple assembly name is compared, so a file saved by a build with a
			/// different version still binds. A fractal type must come from AbstractFractal's
			/// assembly and derive from it. Other names must match _fields exactly, and anything
			/// else throws, which Open reports as "Bad file".
			/// </summary>
			public override Type BindToType( string assemblyName, string typeName )
			{
				string name = new System.Reflection.AssemblyName( assemblyName ).Name;
				Type fractal = typeof( AbstractFractal ).Assembly.GetType( typeName );
				if( fractal != null && name == fractal.Assembly.GetName().Name && typeof( AbstractFractal ).IsAssignableFrom( fractal ) )
					return fractal;
				foreach( Type type in _fields )
					if( type.FullName == typeName && name == type.Assembly.GetName().Name )
						return type;
				throw new System.Runtime.Serialization.SerializationException( "Not a fractal file: " + typeName );
			}
		}

		/// <summary>
		/// Does nothing without a fractal or when the dialog is cancelled. FileMode.Create
		/// overwrites an existing file. Only the displayed fractal and its object graph are
		/// written, which is what FractalBinder expects back.
		/// </summary>
		private void Save()
		{
			this.sd.Filter = Utility.VariComplexFilter;
			if( ( this.fractalDisplay1.Fractal != null ) && ( sd.ShowDialog() == DialogResult.OK ) )
			{
				BinaryFormatter bf = new BinaryFormatter();
				using( FileStream fs = new FileStream( sd.FileName, FileMode.Create ) )
				{
					bf.Serialize( fs, fractalDisplay1.Fractal );
				}
			}
		}

		private void ctxQ20_Click( object sender, EventArgs e )
		{}

		private void ctxIterations_Popup( object sender, EventArgs e )
		{
		}

		private void gradientSelect_Inner_SelectionChanged( Controls.GradientSelect sender )
		{
			// The assignment inside the call also sets the color dialog's starting color to the
			// selected stop's color, and the button glyph is recolored to match.
			this._btnColor.Glyph = Utility.ColorMap( this._btnColor.Glyph, cd.Color = gradientSelect.Inner.Selected._color );
		}

		/// <summary>
		/// Rebuilds the fractal's 1000-entry color table from the edited gradient and redraws. With
		/// no fractal shown, the edit only changes the gradient.
		/// </summary>
		private void gradientSelect_Inner_Changed( Controls.GradientSelect sender )
		{
			if( fractalDisplay1.Fractal != null )
			{
				fractalDisplay1.Fractal.ColorMap = sender.CreateTable( 1000 );
				this.fractalDisplay1.Refresh();
			}
		}

		/// <summary>
		/// Does nothing without a selected stop. On OK the new color is written into the stop and
		/// onto the glyph, then assigned back through Selected so the gradient control takes the
		/// edited stop.
		/// </summary>
		private void xpToolBar21_ButtonClick( IxtaTiaToolBar sender, IxtaTiaToolBarButtonBase ctl )
		{
			if( ctl == _btnColor )
			{
				if( this.gradientSelect.Inner.SelectedIndex == -1 )
					return;

				Controls.ColorPosition position = gradientSelect.Inner.Selected;
				cd.Color = position._color;

				if( cd.ShowDialog() == DialogResult.OK )
				{
					this._btnColor.Glyph = Utility.ColorMap( this._btnColor.Glyph, position._color = cd.Color );
					this.gradientSelect.Inner.Selected = position;
				}
			}
		}

		private void Form1_Shown( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// Unhooks the old view before the fractal is swapped, so that view no longer updates the
		/// labels. Removal with a new delegate works because delegates compare equal when their
		/// target and method match.
		/// </summary>
		private void fractalCollection1_FractalChanged( object sender, EventArgs e )
		{
			if( this.fractalDisplay1.Fractal != null )
			{
				this.fractalDisplay1.Fractal.View.ViewChanged -= new EventHandler( View_ViewChanged );
			}

			AbstractFractal fractal = fractalCollection1.GetFractal();
			// The new fractal gets a 1000-entry table from the current gradient, the same size
			// that gradientSelect_Inner_Changed uses.
			fractal.ColorMap = gradientSelect.Inner.CreateTable( 1000 );
			fractalDisplay1.Fractal = fractal;

			this._btnExportHiRes.Enabled = true;
			this._btnExport.Enabled = true;
			this._btnSave.Enabled = true;
			this._btnCenter.Enabled = true;
			this.gradientSelect.Inner.Enabled = true;

			// Hooked only after the new fractal is on the display, so View_ViewChanged always
			// reads the fractal that raised the event.
			this.fractalDisplay1.Fractal.View.ViewChanged += new EventHandler( View_ViewChanged );

			this.UpdateViewInfo();
		}

		private void View_ViewChanged( object sender, EventArgs e )
		{
			this.UpdateViewInfo();
		}

		/// <summary>
		/// Reads the displayed fractal's view, so it is called only after a fractal has been
		/// assigned. The first call is in fractalCollection1_FractalChanged and later calls come
		/// from View_ViewChanged.
		/// </summary>
		private void UpdateViewInfo()
		{
			this.toolStripStatusLabelX.Text = string.Format( "X: {0}", this.fractalDisplay1.Fractal.View.Xpos );

			this.toolStripStatusLabelY.Text = string.Format( "Y: {0}", this.fractalDisplay1.Fractal.View.Ypos );

			this.toolStripStatusLabelAngle.Text = string.Format( "Angle: {0}", this.fractalDisplay1.Fractal.View.CurrentAngle );

			this.toolStripStatusLabelZoomX.Text = string.Format( "zoomX: {0}", this.fractalDisplay1.Fractal.View.Xzoom );

			this.toolStripStatusLabelZoomY.Text = string.Format( "zoomY: {0}", this.fractalDisplay1.Fractal.View.Yzoom );
		}

		private void Form1_Load( object sender, EventArgs e )
		{

		}

		private void splitter1_SplitterMoved( object sender, SplitterEventArgs e )
		{
		}

		private void fractalCollection1_Load( object sender, EventArgs e )
		{

		}

		private void xpToolBox_ButtonClick( IxtaTiaToolBar sender, IxtaTiaToolBarButtonBase btn )
		{

		}

	}
}
