/*
 * Formula node returning the sine of its operand, which is read in degrees and converted to
 * radians; for example, 30 gives 0.5.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// Sinusfunktion
    /// </summary>
    public class VFSinElement : VFVal1Element
    {
        public VFSinElement(VFFormelElement elem) : base(elem) { }

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Math.Sin(Math.PI * _elem.Value / 180);
            }
        }

        #endregion


    }
}
