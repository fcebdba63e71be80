namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the sizing container of IxtaTiaSplitContainer.
    /// </summary>
    enum IxtaTiaSizingContainerMode
    {
        /// <summary>
        /// Use the firstContainer as sizing container.
        /// </summary>
        Left,
        /// <summary>
        /// Use the secondContainer as sizing container.
        /// </summary>
        Right
    } 
}
