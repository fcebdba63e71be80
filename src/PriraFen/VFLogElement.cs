/*
 * Formula node returning the base-10 logarithm of its operand, so 100 gives 2; zero gives negative
 * infinity and negative input gives NaN.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// Logarihmus funktion
    /// </summary>
    public class VFLogElement : VFVal1Element
    {
        public VFLogElement(VFFormelElement elem) : base(elem) { }

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Math.Log10(_elem.Value);
            }

        }

        #endregion

    }
}
