/*
 * Formula node giving the factorial of its operand through a running product. It returns NaN for
 * infinite, NaN, negative or fractional input.
 */
namespace PriraFen
{
    /// <summary>
    /// fakultät
    /// </summary>
    public class VFFacElement : VFVal1Element
    {
        public VFFacElement(VFFormelElement elem) : base(elem) { }

        #region Methoden

        /// <summary>
        /// fakultät berechnen
        /// </summary>
        private static double Faculty(double number)
        {
            if (double.IsInfinity(number) || double.IsNaN(number) || number < 0.0 || number % 1.0 != 0.0)
            {
                return double.NaN;
            }
            // Inputs above 2000 are clamped to 2000, but the product leaves double range after
            // 170, so any such input yields positive infinity.
            if (number > 2000.0)
            {
                number = 2000.0;
            }
            double num = 1.0;
            // For 0 the loop body never runs and the result is 1; for 4 the product is 1·2·3·4 =
            // 24.
            for (int i = 0; (double)i < number; i++)
            {
                num *= (double)(i + 1);
            }
            return num;
        } 
        #endregion

        #region Eigenschaften

        public override double Value
        {
            get
            {
                return Faculty(_elem.Value);
            }

        }
        #endregion
    }
}
