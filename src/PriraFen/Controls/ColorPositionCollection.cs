using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PriraFen.Controls
{
	/// <summary>
	/// Container structur for Color and Position-Tupel
	/// </summary>
	[Serializable]
	public struct ColorPosition
	{
		/// <summary>
		/// Empty value
		/// </summary>
		public static readonly ColorPosition Empty = new ColorPosition(0f, Color.Transparent);

		/// <summary>
		/// Initializes a new instance of this class.
		/// <param name="pos">The value has to be bigger than 0 and lower than 1</param>
		/// <param name="col">The color-value</param>
		/// </summary>
		public ColorPosition(float pos, Color col)
		{
			this._color = col;
			// NaN and infinity become 0; other values are clamped to 0..1.
			if(float.IsInfinity(pos) || float.IsNaN(pos)) { pos = 0; }
			this._position = Math.Min(1f, Math.Max(pos, 0f));
		}

		public float _position;
		public Color _color;
	}

	/// <summary>
	/// Container class for multiple ColorPosition-Tupels and a method to convert them to a workable colorgradient for fillings.
	/// </summary>
	public class ColorPositionCollection: System.Collections.CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of this class
		/// </summary>
		public ColorPositionCollection(GradientSelect owner)
		{
			if(owner == null) { throw new ArgumentNullException(); }
			this._owner = owner;
			this.Init();
		}

		public void Add(ColorPosition value)
		{
			value._position = Math.Max(Math.Min(1, value._position), 0);
			InnerList.Add(value);
			// Each Add rebuilds the blend, so AddRange rebuilds it once per item plus once more.
			this._owner.Reload();
		}

		public void AddRange(ColorPosition[] values)
		{
			if(values == null) { return; }
			for(int i = 0;i < values.Length; i++) { this.Add(values[i]); }
			this._owner.Reload();
		}

		public ColorPosition this[int index]
		{
			get { return (ColorPosition)InnerList[index]; }
			// Reads throw on a bad index, but writes ignore it.
			set { if(index < 0 || index >= InnerList.Count) { return; }  InnerList[index] = value; this._owner.Reload(); }
		}

		#region Ereignisse
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			// Clear restores the default white-to-transparent pair, so at least two stops always
			// exist.
			this.Init();
			this._owner.Reload();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			// Pads with Empty stops (0, transparent) so ToColorBlend never gets fewer than two.
			while(InnerList.Count < 2) { InnerList.Add(ColorPosition.Empty); }
			this._owner.Reload();
		}
		#endregion

		private void Init()
		{
			InnerList.Add(new ColorPosition(0, Color.White));
			InnerList.Add(new ColorPosition(1, Color.Transparent));
		}

		/// <summary>
		/// Sets an array of color-position tupels.
		/// </summary>
		public void SetArray(ColorPosition[] values)
		{
			if(values == null || values.Length < 2) { return; }
			InnerList.Clear();
			// Values are added unclamped and without calling Add.
			InnerList.AddRange(values);
			this._owner.Reload();
		}

		/// <summary>
		/// Creates a new color-position tupels array from this
		/// </summary>
		public ColorPosition[] ToArray()
		{
			if(InnerList.Count < 2) { return null; }
			ColorPosition[] cp = new ColorPosition[InnerList.Count];
			InnerList.CopyTo(0, cp, 0, cp.Length);
			return cp;
		}

		/// <summary>
		/// Creates a new Colorblend.
		/// </summary>
		public ColorBlend ToColorBlend()
		{
			int l = InnerList.Count;
			if(l < 2) { return null; }
			float[] f = new float[l + 2];
			Color[] c = new Color[l + 2];
			for(int i = 0;i < l; i++)
			{
				ColorPosition lp = this[i];
				f[i + 1] = lp._position;
				c[i + 1] = lp._color;
			}
			Array.Sort(f, c, 1, l);
			f[0] = 0;
			f[l + 1] = 1;
			c[0] = c[1];
			c[l + 1] = c[l];
			return new ColorBlend{Colors = c, Positions = f};
		}

		private GradientSelect _owner;
	}
}
