/*
 * Builds 4x4 float matrices for rotation, scaling, translation and projection, combines them by
 * multiplication, and applies them to IxtaTiaVector3 arrays through the vector-times-matrix
 * operator. The array is indexed as [column, row]: ToString prints mat[x, y] along each line y,
 * and the product treats the first index as the column. So the translation held in [0..2, 3] shows
 * as the bottom row. Every factory allocates a fresh zeroed array. Angles are radians, because
 * they go straight to Math.Sin and Math.Cos.
 */
using System;

namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D
{
    /// <summary>
    /// A struct holding only an array reference. Copies share the same float[4,4], so writing
    /// through one copy changes the other. default(IxtaTiaMatrix3) has a null mat and throws on use.
    /// </summary>
    internal struct IxtaTiaMatrix3
    { 
        /* [0, 0] = Scale X
         * [1, 1] = Scale Y
         * [2, 2] = Scale Z
         * [3, 3] = Scale W = 1
         *                         
         * [0, 3] = Translate X
         * [1, 3] = Translate Y
         * [2, 3] = Translate Z
         * 
         * [x0; x1; x2; x3]   [0, y]  [1, y]  [2, y]  [3, y]
         * [y0; y1; y2; y3]
         * [z0; z1; z2; z3]
         * [w0; w1; w2; w3]
         */

        public float[,] mat;

        public IxtaTiaMatrix3(float[,] members)
        {
            // Stores the given array itself, not a copy. It must be at least 4x4, because the
            // product and ToString index up to [3, 3].
            mat = members;
        }

        public static IxtaTiaMatrix3 Identity
        {
            get
            {
                // Each read allocates a new array, so changing one Identity result through mat
                // never alters a later one.
                var members = new float[4, 4];
                members[0, 0] = 1;
                members[1, 1] = 1;
                members[2, 2] = 1;
                members[3, 3] = 1;
                return new IxtaTiaMatrix3(members);
            }
        }

        public static IxtaTiaMatrix3 RotateX(float winkel)
        {
            /* [1;  0;          0      ; 0]
             * [x; cos(winkel); -sin(winkel); 0]
             * [y; sin(winkel); cos(winkel) ; 0] 
             * [0; 0;           0;           1]
             */

            var members = new float[4, 4];
            // Printed row by row as ToString does, row 1 reads 0, cos, sin, 0 and row 2 reads 0,
            // -sin, cos, 0; x passes through unchanged.
            members[0, 0] = 1;
            members[1, 1] = (float)Math.Cos(winkel);
            members[2, 1] = (float)Math.Sin(winkel);
            members[1, 2] = -(float)Math.Sin(winkel);
            members[2, 2] = (float)Math.Cos(winkel);
            members[3, 3] = 1;
            return new IxtaTiaMatrix3(members);
        }

        public static IxtaTiaMatrix3 RotateY(float winkel)
        {
            //[cos(winkel);  0;  -sin(winkel)  ; 0]
            //[0            ;  1;  0           ; 0]
            //[-sin(winkel) ;  0;  cos(winkel) ; 0] 
            //[0            ;  0;  0           ; 1]

            var members = new float[4, 4];
            // Printed row by row, row 0 reads cos, 0, -sin, 0 and row 2 reads sin, 0, cos, 0; y
            // passes through unchanged.
            members[0, 0] = (float)Math.Cos(winkel);
            members[2, 0] = -(float)Math.Sin(winkel);
            members[1, 1] = 1;
            members[0, 2] = (float)Math.Sin(winkel);
            members[2, 2] = (float)Math.Cos(winkel);
            members[3, 3] = 1;
            return new IxtaTiaMatrix3(members);
        }

        public static IxtaTiaMatrix3 RotateZ(double winkel)
        {
            //[cos(winkel);  sin(winkel)  ; 0  ; 0]
            //[-sin(winkel); cos(winkel)  ; 0  ; 0]
            //[0           ;  0           ; 1  ; 0] 
            //[0           ;  0           ; 0  ; 1]

            var members = new float[4, 4];
            // Unlike RotateX and RotateY, this takes a double. Printed row by row, row 0 reads
            // cos, -sin, 0, 0 and row 1 reads sin, cos, 0, 0.
            members[0, 0] = (float)Math.Cos(winkel);
            members[0, 1] = (float)Math.Sin(winkel);
            members[1, 0] = -(float)Math.Sin(winkel);
            members[1, 1] = (float)Math.Cos(winkel);
            members[2, 2] = 1;
            members[3, 3] = 1;
            return new IxtaTiaMatrix3(members);
        }

        public static IxtaTiaMatrix3 Projection(float clipn, float clipf)
        {
            //[1 ; 0 ; 0           ; 0]
            //[0 ; 1 ;  0          ; 0]
            //[0 ; 0 ;  fp / (fp-np) ; 1] 
            //[0 ; 0 ; -(np*fp/(fp-np)); 0]

            var members = new float[4, 4];
            members[0, 0] = 1;
            members[1, 1] = 1;
            // The division is done in float, so clipf equal to clipn gives an infinite helper, or
            // NaN when both are zero, instead of throwing. Example: clipn 1 and clipf 3 give
            // helper 1.5, so [2, 2] = 1.5 and [2, 3] = -1.5.
            float helper = clipf / (clipf - clipn);
            members[2, 2] = helper;
            // This is the only factory here that leaves [3, 3] at 0.
            members[3, 2] = 1;
            members[2, 3] = -clipn * helper;
            return new IxtaTiaMatrix3(members);
        }

        public static IxtaTiaMatrix3 ScaleAll(float sc)
        {
            return (Scale(new IxtaTiaVector3(sc, sc, sc)));
        }

        #region Scale methods
        public static IxtaTiaMatrix3 Scale(IxtaTiaVector3 val)
        {
            var members = new float[4, 4];
            // The three components go on the diagonal with [3, 3] = 1; all other cells stay 0.
            members[0, 0] = val.x;
            members[1, 1] = val.y;
            members[2, 2] = val.z;
            members[3, 3] = 1;
            return new IxtaTiaMatrix3(members);
        }
        #endregion

        #region Translate methods
        public static IxtaTiaMatrix3 Translate(float x, float y, float z)
        {
            return Translate(new IxtaTiaVector3(x, y, z));
        }

        public static IxtaTiaMatrix3 Translate(IxtaTiaVector3 val)
        {
            var members = new float[4, 4];
            members[0, 0] = 1;
            members[1, 1] = 1;
            members[2, 2] = 1;
            // Identity plus the offset in cells [0..2, 3], which print as the bottom row.
            members[0, 3] = val.x;
            members[1, 3] = val.y;
            members[2, 3] = val.z;
            members[3, 3] = 1;
            return new IxtaTiaMatrix3(members);
        }
        #endregion

        /// <summary>
        /// Multiplies the Matrix with the parameter-matrix and returns the result matrix
        /// </summary>
        /// <param name="mat2">Matrix by which the first matrix shal be multiplied</param>
        /// <returns>Multiplied matrix</returns>
        public static IxtaTiaMatrix3 operator *(IxtaTiaMatrix3 mat1, IxtaTiaMatrix3 mat2)
        {
            // [n11; n21; n31; n41]   [n11*m11 + n21*m12 + n31*m13 + n41*m14;
            //  n12; n22; n32; n42]    n12*m11 + n22*m12 + n32*m13 + n42*m14;
            //  n13; n23; n33; n43]    n13*m11 + n23*m12 + n33*m13 + n43*m14;
            //  n14; n24; n34; n44]    n14*m11 + n24*m12 + n34*m13 + n44*m14

            var members = new float[4, 4];
            // Each cell is result[c, r] = Σk mat1[k, r] · mat2[c, k], which is the ordinary
            // product mat1 × mat2 in the printed layout, so operand order matters. Example:
            // Translate(1, 0, 0) * ScaleAll(2) gives [0, 3] = 1·2 + 1·0 = 2, while ScaleAll(2) *
            // Translate(1, 0, 0) gives [0, 3] = 0 + 1·1 = 1. Both operands need non-null arrays,
            // and the result is always a new array.
            members[0, 0] = mat1.mat[0, 0] * mat2.mat[0, 0] + mat1.mat[1, 0] * mat2.mat[0, 1] + mat1.mat[2, 0] * mat2.mat[0, 2] + mat1.mat[3, 0] * mat2.mat[0, 3];
            members[1, 0] = mat1.mat[0, 0] * mat2.mat[1, 0] + mat1.mat[1, 0] * mat2.mat[1, 1] + mat1.mat[2, 0] * mat2.mat[1, 2] + mat1.mat[3, 0] * mat2.mat[1, 3];
            members[2, 0] = mat1.mat[0, 0] * mat2.mat[2, 0] + mat1.mat[1, 0] * mat2.mat[2, 1] + mat1.mat[2, 0] * mat2.mat[2, 2] + mat1.mat[3, 0] * mat2.mat[2, 3];
            members[3, 0] = mat1.mat[0, 0] * mat2.mat[3, 0] + mat1.mat[1, 0] * mat2.mat[3, 1] + mat1.mat[2, 0] * mat2.mat[3, 2] + mat1.mat[3, 0] * mat2.mat[3, 3];
            members[0, 1] = mat1.mat[0, 1] * mat2.mat[0, 0] + mat1.mat[1, 1] * mat2.mat[0, 1] + mat1.mat[2, 1] * mat2.mat[0, 2] + mat1.mat[3, 1] * mat2.mat[0, 3];
            members[1, 1] = mat1.mat[0, 1] * mat2.mat[1, 0] + mat1.mat[1, 1] * mat2.mat[1, 1] + mat1.mat[2, 1] * mat2.mat[1, 2] + mat1.mat[3, 1] * mat2.mat[1, 3];
            members[2, 1] = mat1.mat[0, 1] * mat2.mat[2, 0] + mat1.mat[1, 1] * mat2.mat[2, 1] + mat1.mat[2, 1] * mat2.mat[2, 2] + mat1.mat[3, 1] * mat2.mat[2, 3];
            members[3, 1] = mat1.mat[0, 1] * mat2.mat[3, 0] + mat1.mat[1, 1] * mat2.mat[3, 1] + mat1.mat[2, 1] * mat2.mat[3, 2] + mat1.mat[3, 1] * mat2.mat[3, 3];
            members[0, 2] = mat1.mat[0, 2] * mat2.mat[0, 0] + mat1.mat[1, 2] * mat2.mat[0, 1] + mat1.mat[2, 2] * mat2.mat[0, 2] + mat1.mat[3, 2] * mat2.mat[0, 3];
            members[1, 2] = mat1.mat[0, 2] * mat2.mat[1, 0] + mat1.mat[1, 2] * mat2.mat[1, 1] + mat1.mat[2, 2] * mat2.mat[1, 2] + mat1.mat[3, 2] * mat2.mat[1, 3];
            members[2, 2] = mat1.mat[0, 2] * mat2.mat[2, 0] + mat1.mat[1, 2] * mat2.mat[2, 1] + mat1.mat[2, 2] * mat2.mat[2, 2] + mat1.mat[3, 2] * mat2.mat[2, 3];
            members[3, 2] = mat1.mat[0, 2] * mat2.mat[3, 0] + mat1.mat[1, 2] * mat2.mat[3, 1] + mat1.mat[2, 2] * mat2.mat[3, 2] + mat1.mat[3, 2] * mat2.mat[3, 3];
            members[0, 3] = mat1.mat[0, 3] * mat2.mat[0, 0] + mat1.mat[1, 3] * mat2.mat[0, 1] + mat1.mat[2, 3] * mat2.mat[0, 2] + mat1.mat[3, 3] * mat2.mat[0, 3];
            members[1, 3] = mat1.mat[0, 3] * mat2.mat[1, 0] + mat1.mat[1, 3] * mat2.mat[1, 1] + mat1.mat[2, 3] * mat2.mat[1, 2] + mat1.mat[3, 3] * mat2.mat[1, 3];
            members[2, 3] = mat1.mat[0, 3] * mat2.mat[2, 0] + mat1.mat[1, 3] * mat2.mat[2, 1] + mat1.mat[2, 3] * mat2.mat[2, 2] + mat1.mat[3, 3] * mat2.mat[2, 3];
            members[3, 3] = mat1.mat[0, 3] * mat2.mat[3, 0] + mat1.mat[1, 3] * mat2.mat[3, 1] + mat1.mat[2, 3] * mat2.mat[3, 2] + mat1.mat[3, 3] * mat2.mat[3, 3];

            return new IxtaTiaMatrix3(members);    
        }

        public IxtaTiaVector3[] TransformPoints(IxtaTiaVector3[] vts)
        {
            // Null or empty input gives null, not an empty array. Otherwise the input array is
            // left untouched and the transformed points go into a new array.
            if (vts == null || vts.Length < 1) return null;
            var ret = new IxtaTiaVector3[vts.Length];
            for (int i = 0; i < ret.Length; i++) ret[i] = vts[i] * this;
            return ret;
        }

        public void TransformPoints(ref IxtaTiaVector3[] vts)
        {
            if (vts == null || vts.Length < 1) return;
            // Overwrites each element in place, so any other reference to the same array sees the
            // transformed values; null or empty input is left as it is.
            for (var i = 0; i < vts.Length; i++) vts[i] = vts[i] * this;
        }

        public override string ToString()
        {
            var ret = "Matrix[";
            for (var y = 0; y < 4; y++)
            {
                // Line y lists mat[0, y] through mat[3, y], each value followed by a semicolon,
                // and the lines are separated by CR LF.
                for (var x = 0; x < 4; x++)
                    ret += mat[x, y] + ";";
                ret += "\r\n";
            }
            return ret;
        }
    }
}
