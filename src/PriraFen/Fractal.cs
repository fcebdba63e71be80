using System;
using Valdavan.UI.IxtaTiaToolBars;
using PelraRo;

using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PriraFen.Controls;


namespace PriraFen
{
	/// <summary>
	/// Loads and saves lists of fractals.
	/// </summary>
	public abstract class FormelSet
	{
		/// <summary>
		/// File layout: Int32 count, then per entry an Int32 tag (0 Mandelbrot, 1 Julia plus two
		/// doubles, 2 Dynamic plus two strings). Any read error, unknown tag or failing formula
		/// gives false and a null fml.
		/// </summary>
		public static bool FromFile(string file, out Fractal[] fml)
		{
			FileStream fs = null;
			BinaryReader br = null;
			try
			{
				fs = new FileStream(file, FileMode.Open, FileAccess.Read); 
				br = new BinaryReader(fs, Encoding.UTF8); 
				int anz = br.ReadInt32();
				// A negative count makes this array allocation throw, which ends in the catch.
				Fractal[] fout = new Fractal[anz];
				for(int i = 0;i < fout.Length;i++)
				{
					switch(br.ReadInt32())
					{
						case 0:
							fout[i] = new MandelbrotSet();
							break;
						case 1:
							fout[i] = new JuliaSet(br.ReadDouble(),br.ReadDouble());
							break;
						case 2:
							fout[i] = new Dynamic(br.ReadString(), br.ReadString());
							break;
						default:
							throw new ArgumentException("Format unreadable");
					}
				}
				fml = fout;
				br.Close();
				fs.Close();
				return true;
			}
			catch
			{
				if(br != null) { br.Close(); }
				if(fs != null) { fs.Close(); }
				fml = null;
				return false;
			}
		}

		/// <summary>
		/// Writes the layout FromFile reads. Entries of any other Fractal type are skipped without
		/// a tag, yet still counted in the length, so such a file no longer reads back.
		/// </summary>
		public static bool ToFile(string file, Fractal[] fml)
		{
			if(fml == null) { return false; }
			FileStream fs = null;
			BinaryWriter bw = null;
			try
			{
				fs = new FileStream(file, FileMode.Create); 
				bw = new BinaryWriter(fs, Encoding.UTF8); 
				bw.Write(fml.Length);
				for(int i = 0;i < fml.Length;i++)
				{
					if(fml[i] is MandelbrotSet) { bw.Write(0); }
					else if(fml[i] is JuliaSet) { JuliaSet js = (JuliaSet)fml[i]; bw.Write(1); bw.Write(js.CReal); bw.Write(js.CImag); }
					else if(fml[i] is Dynamic) { Dynamic dyn = (Dynamic)fml[i]; bw.Write(2); bw.Write(dyn.SReal); bw.Write(dyn.SImag); }
				}
				bw.Close();
				// Nulled so the catch does not close the writer a second time.
				bw = null;
				fs.Close();
				fs = null;
				return true;
			}
			catch
			{
				if(bw != null) { bw.Close(); }
				if(fs != null) { fs.Close(); }
				return false;
			}
		}
	}

	/// <summary>
	/// Hosts a GradientSelect in a toolbar container; Inner casts the wrapped control back.
	/// </summary>
	public class XPToolBarGradientSelect : IxtaTiaToolBarContainerControl
	{
		public XPToolBarGradientSelect()
		{
			this.Initialize(new GradientSelect());
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public GradientSelect Inner
		{
			get { return (GradientSelect)this.ctl; }
		}
	}

	/// <summary>
	/// Container class to manage multiple Fractals
	/// </summary>
	public class FractalCollection: System.Collections.CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// The first parameter indicates the specified FractalDisplay to draw the set.
		/// </summary>
		public FractalCollection(FractalDisplay owner)
		{
			this._owner = owner;
			// The owner is assigned before the check, but construction still fails on null.
			if(this._owner == null) { throw new ArgumentNullException(); }
		}

		/// <summary>
		/// Adds a new Fractal to this list.
		/// </summary>
		public void Add(Fractal value)
		{
			// Null values are ignored silently and not added.
			if(value == null) { return; }
			InnerList.Add(value);
		}

		/// <summary>
		/// Adds an Array of Fractal elements to this list
		/// </summary>
		public void AddRange(Fractal[] values)
		{
			if(values == null || values.Length == 0) { return; }
			for(int i = 0;i < values.Length;i++) 
			{ 
				if(values[i] != null) { InnerList.Add(values[i]); }
			}
		}

		/// <summary>
		/// Indicates the selected(enabled) Fractal.
		/// -1 | none is enabled, if exists more Fractals will first be drawn
		/// 0.. | indicates the item which is selected
		/// </summary>
		public int Selection
		{
			get { return this._sel; }
			set
			{
				// Any out-of-range value, including one on an empty list, becomes -1 instead of
				// throwing.
				if(value < -1 || value >= InnerList.Count) { value = -1; }
				this._sel = value;
			}
		}

		/// <summary>
		/// Creates a new Fractal Array from this list
		/// </summary>
		public Fractal[] ToArray()
		{
			// An empty list gives null, not an empty array.
			if(InnerList.Count < 1) { return null; }
			Fractal[] f = new Fractal[this.InnerList.Count];
			InnerList.CopyTo(0, f,0, f.Length);
			return f;
		}

		public Fractal this[int index]
		{
			get
			{
				// Out-of-range reads give null; out-of-range or null writes are ignored.
				if(index <= -1 || index >= InnerList.Count) { return null; }
				return (Fractal)InnerList[index];
			}
			set
			{
				if(index < 0 || index >= InnerList.Count || value == null) { return; }
				InnerList[index] = value;
			}
		}

		#region Ereignisse
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			// Removing an item may leave the selection past the end; it is then reset to -1, not
			// moved down.
			if(this._sel < -1 || this._sel >= InnerList.Count) { this._sel = -1; }
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			this._sel = -1;
		}
		#endregion

		private FractalDisplay _owner;
		private int _sel = -1;
	}

	/// <summary>
	/// Base class representing a single fractal
	/// </summary>
	public abstract class Fractal
	{
		/// <summary>
		/// Native helpers from fractsurf.dll; loading fails on the first call if the DLL is
		/// missing.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("fractsurf.dll")]
		protected static extern double GetJuliaSet(int iterations, double re, double im, double cre, double cim);
		[System.Runtime.InteropServices.DllImport("fractsurf.dll")]
		protected static extern double GetMandelbrotSet(int iterations, double re, double im);

		/// <summary>
		/// Does a pixel
		/// </summary>
		public abstract double Do(int iterations, double re, double im);
		
		/// <summary>
		/// Gets a ListViewItem for displaying the Fractal
		/// </summary>
		public abstract ListViewItem GetListViewItem();

		public System.Drawing.Bitmap __bmp;
		public System.Drawing.Rectangle __paintdefine;
	}
	
	/// <summary>
	/// Native Mandelbrot-set implementation
	/// </summary>
	public class MandelbrotSet: Fractal
	{
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		public MandelbrotSet()
		{}

		/// <summary>
		/// Does a pixel
		/// </summary>
		public override double Do(int iterations, double re, double im)
		{
			return GetMandelbrotSet(iterations, re, im);
		}

		/// <summary>
		/// Gets a ListViewItem for displaying the Fractal
		/// </summary>
		public override ListViewItem GetListViewItem()
		{
			return new ListViewItem("Mandelbrot-Menge (z=z²+pos)", 0);
		}
	}
	
	/// <summary>
	/// Native Julia-set implementation
	/// </summary>
	public class JuliaSet: Fractal
	{
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		/// <param name="creal">the real-value</param>
		/// <param name="cimag">the imaginary-value</param>
		public JuliaSet(double creal, double cimag)
		{
			CReal = creal;
			CImag = cimag;
		}

		/// <summary>
		/// The real-value
		/// </summary>
		public double CReal;

		/// <summary>
		/// The imaginary-value
		/// </summary>
		public double CImag;

		/// <summary>
		/// Does a pixel
		/// </summary>
		public override double Do(int iterations, double re, double im)
		{
			return GetJuliaSet(iterations, re, im, CReal, CImag);
		}

		/// <summary>
		/// Gets a ListViewItem for displaying the Fractal
		/// </summary>
		public override ListViewItem GetListViewItem()
		{
			return new ListViewItem("Julia-Menge (z=z²+[" + CReal.ToString() + " | " + CImag.ToString() + "])", 0);
		}
	}

	/// <summary>
	/// Dynamic fractal using NFX-Interpreter
	/// </summary>
	public class Dynamic: Fractal
	{
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		/// <exception cref="ArgumentNullException">sreal or simag is null or emty</exception>
		/// <param name="sreal">The real functionstring</param>
		/// <param name="simag">The imaginary functionstring</param>
		public Dynamic(string sreal, string simag)
		{
			// Rejects null and empty strings alike, both with ArgumentNullException.
			if(sreal == null || sreal == "" || simag == null || simag == "") { throw new ArgumentNullException(); }
			this._sreal = sreal;
			this._simag = simag;
			// Formulas are parsed once here; Do only sets variables and reads values.
			_vimag = Interpreter2.DoFormula(simag);
			_vreal = Interpreter2.DoFormula(sreal);
		}
		
		/// <summary>
		/// The real functionstring
		/// </summary>
		public string SReal
		{
			get { return this._sreal; }
		}

		/// <summary>
		/// The imaginary functionstring
		/// </summary>
		public string SImag
		{
			get { return this._simag; }
		}
		
		/// <summary>
		/// Does a pixel
		/// </summary>
		public override double Do(int iterations, double re, double im)
		{
			double x0 = re;
			double y0 = im;
			double i = 0;
			double v = 0, vo = 1; //v=actual radius; vo=old radius

			while(i < iterations && v < 4) //max depth; limit
			{
				vo = v;

				v = re * re + im * im; //Real*Real + Imag*Imag

				// An unchanged radius is taken as a fixed point and counted as never escaping.
				if(v == vo) { i = iterations; break; }

				Interpreter2.SetVariable(0, re);
				Interpreter2.SetVariable(1, im);
				Interpreter2.SetVariable(2, x0);
				Interpreter2.SetVariable(3, y0);

				re = _vreal.Value;
				im = _vimag.Value;

				i++;
			}
	
			// Smooth colouring: subtracts log4 of the squared radius. Example: i = 10 and v = 16
			// give 10 - 2 = 8. With v = 0 the log is -infinity and the result is +infinity.
			return i - System.Math.Log(v) / System.Math.Log(4.0); //formula-form
		}

		/// <summary>
		/// Gets a ListViewItem for displaying the Fractal
		/// </summary>
		public override ListViewItem GetListViewItem()
		{
			return new ListViewItem(@"Real: " + this._sreal + @"; Imag: " + this._simag, 0);
		}
			
		private VFFormelElement _vreal;
		private VFFormelElement _vimag;

		private string _sreal;
		private string _simag;
	}
}
