namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies a supported rendering style of IxtaTiaProgressBar.
    /// </summary>
    enum IxtaTiaRenderMode
    {
        /// <summary>
        /// The progress bar is drawn using a Vista style theme.
        /// </summary>
        Modern,
        /// <summary>
        /// The progress bar is drawn using the OS rendering.
        /// </summary>
        System
    }
}
