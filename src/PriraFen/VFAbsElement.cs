/*
 * Formula node whose value is the absolute value of its single operand, read fresh each time Value
 * is used.
 */
using System;

namespace PriraFen
{
    /// <summary>
    /// Absolut-Wert 
    /// </summary>
    public class VFAbsElement : VFVal1Element
    {
        public VFAbsElement(VFFormelElement elem) : base(elem) { }

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Math.Abs(_elem.Value);
            }
        }

        #endregion
    }
}
