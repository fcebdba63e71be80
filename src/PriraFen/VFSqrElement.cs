/*
 * Formula node returning the square root of its operand; for example, 9 gives 3, and negative
 * input gives NaN.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// Quadratwurzel
    /// </summary>
    public class VFSqrElement : VFVal1Element
    {
        public VFSqrElement(VFFormelElement elem) : base(elem)
		{
		}

        #region Eigenschaften
        public override double  Value {
            get 
            {
                return Math.Sqrt(_elem.Value);
            }
        }
        #endregion
    }
}
