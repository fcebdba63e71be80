namespace Valdavan.Shared
{
    /// <summary>
    /// Defines the styles for drawing grid for IxtaTiaZoomablePictureBox.
    /// </summary>
    enum IxtaTiaGridStyle
    {
        /// <summary>
        /// No grid is drawn.
        /// </summary>
        None,
        /// <summary>
        /// Grid is drawn using dots.
        /// </summary>
        Dots,
        /// <summary>
        /// Grid is drawn using lines.
        /// </summary>
        Lines
    }
}
