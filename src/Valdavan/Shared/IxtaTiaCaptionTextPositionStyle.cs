namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the caption text position.
    /// </summary>
    enum IxtaTiaCaptionTextPositionStyle
    {
        /// <summary>
        /// Place caption text at the header.
        /// </summary>
        Header,
        /// <summary>
        /// Place caption text at the footer.
        /// </summary>
        Footer
    } 
}
