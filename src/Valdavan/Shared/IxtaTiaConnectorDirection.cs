namespace Valdavan.Shared
{
    /// <summary>
    /// Specified the direction of the connector.
    /// </summary>
    enum IxtaTiaConnectorDirection
    {
        /// <summary>
        /// The connector has no direction.
        /// </summary>
        NoDirection,
        /// <summary>
        /// The connector moves the flow in one direction.
        /// </summary>
        OneWay,
        /// <summary>
        /// The connector moves the flow in two directions.
        /// </summary>
        TwoWay,
    } 
}
