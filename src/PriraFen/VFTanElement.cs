/*
 * Formula node returning the tangent of its operand, read in degrees and converted to radians; for
 * example, 45 gives about 1.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// tangens funktion
    /// </summary>
    public class VFTanElement : VFVal1Element
    {
        public VFTanElement(VFFormelElement elem) : base(elem) { }

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Math.Tan(Math.PI *_elem.Value /180);
            }
        }

        #endregion
    }
}
