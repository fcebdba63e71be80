namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the unit of measure for IxtaTiaRuler.
    /// </summary>
    enum IxtaTiaRulerUnitStyle
    {
        /// <summary>
        /// A centimeter is measured of the IxtaTiaRuler.
        /// </summary>
        Centimeters,
        /// <summary>
        /// An inch is measured of the IxtaTiaRuler.
        /// </summary>
        Inches,
        /// <summary>
        /// A pixel is measured of the IxtaTiaRuler.
        /// </summary>
        Pixels
    }
}
