namespace PriraFen
{
    /// <summary>
    /// Element mit einem Operanden
    /// </summary>
    public abstract class VFVal1Element : VFFormelElement
    {
        /// <summary>
        /// The single operand is evaluated lazily each time Value is read.
        /// </summary>
        protected VFFormelElement _elem;
        public VFVal1Element(VFFormelElement elem)
        {
            _elem = elem;
        }
    }
}
