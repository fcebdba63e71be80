/*
 * Abstract base for formula nodes with two operands, kept in _el1 and _el2 for derived classes to
 * read when they compute a value.
 */
namespace PriraFen
{
    /// <summary>
    /// Element mit 2 Operanden
    /// </summary>
    public abstract class VFVal2Element : VFFormelElement
    {
        protected VFFormelElement _el1 ;
        protected VFFormelElement _el2 ;

        public VFVal2Element(VFFormelElement el1, VFFormelElement el2) 
        {
            _el1 = el1;
            _el2 = el2;
        }
    }
}
