namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the orientation of design elements which are embedded in the control.
    /// </summary>
    enum IxtaTiaOrientationStyle
    {
        /// <summary>
        /// The design elements are drawn to the left of the control surface.
        /// </summary>
        Horizontal,
        /// <summary>
        /// The design elements are drawn to the top of the control surface.
        /// </summary>
        Vertical
    }
}
