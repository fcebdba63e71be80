namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies how to display an image to fit inside a given area.
    /// </summary>
    enum IxtaTiaDisplayMode
    {
        /// <summary>
        /// The image is resized while preserving its aspect ratio.
        /// </summary>
        ScaleToFit,
        /// <summary>
        /// The image is stretched to fit the size of the container.
        /// </summary>
        StretchToFit,
        /// <summary>
        /// The image is rendered at its actual size.
        /// </summary>
        ActualSize
    }
}
