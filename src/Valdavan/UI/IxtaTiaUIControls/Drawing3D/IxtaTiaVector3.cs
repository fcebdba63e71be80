using System;
using System.Drawing;
namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D {
	/// <summary>
	/// Vector
	/// </summary>
	internal struct IxtaTiaVector3 {
		/// <summary>
		/// Empty Vector
		/// </summary>
		public static readonly IxtaTiaVector3 Empty = new IxtaTiaVector3(0f, 0f, 0f);
		/// <summary>
		/// x coordinate
		/// </summary>
		public float x;
		/// <summary>
		/// y coordinate
		/// </summary>
		public float y;
		/// <summary>
		/// z coordinate
		/// </summary>
		public float z;
		/// <summary>
		/// w coordinate
		/// </summary>
		public float w;
		/// <summary>
		/// Create new IxtaTiaVector
		/// </summary>
		public IxtaTiaVector3(float x, float y, float z, float w) {
			// Converts homogeneous input to Cartesian by dividing by w, then stores w as 1; for
			// example (2, 4, 6, 2) becomes (1, 2, 3, 1). A w of zero yields infinities or NaN
			// rather than an exception.
			this.x = x / w;
			this.y = y / w;
			this.z = z / w;
			this.w = 1f;
		}
		/// <summary>
		/// IxtaTiaVector
		/// </summary>
		public IxtaTiaVector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = 1f;
		}


		/// <summary>
		/// Converts to PointF
		/// </summary>
		public PointF ToPoint() {
			return new PointF(x, y);
		}
		/// <summary>
		/// Length
		/// </summary>
		public float Length {
			get {
				return (float)Math.Sqrt(x * x + y * y + z * z);
			}
		}
		/// <summary>
		/// Round X,Y
		/// </summary>
		public void RoundXY() {
			// Math.Round rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
			x = (float)Math.Round(x);
			y = (float)Math.Round(y);
		}
		/// <summary>
		/// Return's true if both the objects are equal.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj is IxtaTiaVector3) {
				IxtaTiaVector3 vect = (IxtaTiaVector3)obj;
				return vect == this;
			}
			return false;
		}
		/// <summary>
		/// returns hashcode
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Some representation of this class.
		/// </summary>
		public override string ToString() {
			return string.Format("{{X={0},Y={1},Z={2},W={3}}}", x, y, z, w);
		}

		/// <summary>
		/// Converts IxtaTiaVector to array of PointF
		/// </summary>
		public static PointF[] ToPointArray(IxtaTiaVector3[] ptarray) {
			// Null or empty input returns null, not an empty array.
			if(ptarray == null || ptarray.Length < 1) return null;
			PointF[] parray = new PointF[ptarray.Length];
			for(int i = 0; i < ptarray.Length; i++) {
				parray[i] = ptarray[i].ToPoint();
			}
			return parray;
		}
		/// <summary>
		/// returns normalized vector
		/// </summary>
		public static IxtaTiaVector3 Normalize(IxtaTiaVector3 val) {
			float len = val.Length;
			// A zero-length input returns the zero vector instead of dividing by zero.
			if(len == 0) return new IxtaTiaVector3(0f, 0f, 0f);
			return val / len;
		}
		/// <summary>
		/// Returns the angle between 2 vectors
		/// </summary>
		public static float Angle(IxtaTiaVector3 val, IxtaTiaVector3 val2) {
			// Result is in radians from 0 to pi. A zero-length argument makes the ratio 0/0, so
			// the result is NaN.
			return (float)Math.Acos((val.x * val2.x + val.y * val2.y + val.z * val2.z) / Math.Sqrt((val.x * val.x + val.y * val.y + val.z * val.z) * (val2.x * val2.x + val2.y * val2.y + val2.z * val2.z)));
		}
		/// <summary>
		/// Returns cross products of 2 vectors
		/// </summary>
		public static IxtaTiaVector3 Cross(IxtaTiaVector3 val, IxtaTiaVector3 val2) {
			return new IxtaTiaVector3(val.y * val2.z - val.z * val2.y, val.z * val2.x - val.x * val2.z, val.x * val2.y - val.y * val2.x);
		}
		/// <summary>
		/// Returns normal of the triangle.
		/// </summary>
		public static IxtaTiaVector3 GetNormal(IxtaTiaVector3 val1, IxtaTiaVector3 val2, IxtaTiaVector3 val3) {
			// Swapping two vertices flips the normal's direction. Collinear points give a zero
			// cross product, which comes back as the zero vector.
			return Normalize(Cross(val1 - val2, val2 - val3));
		}
		/// <summary>
		/// Interpolate 2 vectors.
		/// </summary>
		public static IxtaTiaVector3 Interpolate(IxtaTiaVector3 val1, IxtaTiaVector3 val2, float percentage) {
			// Percentage is not clamped. 0 gives val1, 1 gives val2, 0.5 the midpoint, and values
			// outside that range extrapolate.
			return new IxtaTiaVector3(val1.x + percentage * (val2.x - val1.x), val1.y + percentage * (val2.y - val1.y), val1.z + percentage * (val2.z - val1.z));
		}
		/// <summary>
		/// Multiply vector with a matrix
		/// </summary>
		public static IxtaTiaVector3 operator *(IxtaTiaVector3 vct, IxtaTiaMatrix3 mat) {
			// Each matrix row forms one output component with the vector as a column. The fourth
			// row's result goes to the four-argument constructor as w, so the output is divided by
			// it.
			return new IxtaTiaVector3(vct.x * mat.mat[0, 0] + vct.y * mat.mat[0, 1] + vct.z * mat.mat[0, 2] + vct.w * mat.mat[0, 3],
								vct.x * mat.mat[1, 0] + vct.y * mat.mat[1, 1] + vct.z * mat.mat[1, 2] + vct.w * mat.mat[1, 3],
								vct.x * mat.mat[2, 0] + vct.y * mat.mat[2, 1] + vct.z * mat.mat[2, 2] + vct.w * mat.mat[2, 3],
								vct.x * mat.mat[3, 0] + vct.y * mat.mat[3, 1] + vct.z * mat.mat[3, 2] + vct.w * mat.mat[3, 3]);
		}
		/// <summary>
		/// Add operator
		/// </summary>
		public static IxtaTiaVector3 operator +(IxtaTiaVector3 v1, IxtaTiaVector3 v2) {
			return new IxtaTiaVector3(v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
		}
		/// <summary>
		/// Subtract operator
		/// </summary>
		public static IxtaTiaVector3 operator -(IxtaTiaVector3 v1, IxtaTiaVector3 v2) {
			return new IxtaTiaVector3(v1.x - v2.x, v1.y - v2.y, v1.z - v2.z);
		}
		/// <summary>
		/// Divide
		/// </summary>
		public static IxtaTiaVector3 operator /(IxtaTiaVector3 v1, float sc) {
			return new IxtaTiaVector3(v1.x / sc, v1.y / sc, v1.z / sc);
		}
		/// <summary>
		/// equal operator
		/// </summary>
		public static bool operator ==(IxtaTiaVector3 v1, IxtaTiaVector3 v2) {
			// Exact float comparison that includes w.
			return (v1.x == v2.x && v1.y == v2.y && v1.z == v2.z && v1.w == v2.w);
		}
		/// <summary>
		/// Not equal operator
		/// </summary>
		public static bool operator !=(IxtaTiaVector3 v1, IxtaTiaVector3 v2) {
			return (v1.x != v2.x || v1.y != v2.y || v1.z != v2.z || !(v1.w == v2.w));
		}
	}
}
