namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the progress text position.
    /// </summary>
    enum IxtaTiaProgressTextPositionStyle
    {
        /// <summary>
        /// Place progress text at the top.
        /// </summary>
        Head,
        /// <summary>
        /// Place progress text at the tail.
        /// </summary>
        Tail
    } 
}
