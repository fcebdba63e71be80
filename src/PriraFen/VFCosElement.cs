/*
 * Formula node returning the cosine of its operand, which is taken in degrees and converted to
 * radians; for example, 60 gives 0.5.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// cosinus funktion
    /// </summary>
    public class VFCosElement : VFVal1Element
    {
        public VFCosElement(VFFormelElement elem) : base(elem) { }

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Math.Cos(Math.PI * _elem.Value / 180);
            }
        }

        #endregion
    }
}
