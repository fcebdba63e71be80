namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the orientation of a page.
    /// </summary>
    enum IxtaTiaPageOrientationStyle
    {
        /// <summary>
        /// Vertical page
        /// </summary>
        Portrait,
        /// <summary>
        /// Horizontal page
        /// </summary>
        Landscape
    } 
}
