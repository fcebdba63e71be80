namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the shape of the connector.
    /// </summary>
    enum IxtaTiaConnectorStyle
    {
        /// <summary>
        /// Connects the left of one object to the bottom of another.
        /// </summary>
        LeftBottom,
        /// <summary>
        /// Connects the left of one object to the bottom of another with an arc.
        /// </summary>
        LeftBottomCurve,
        /// <summary>
        /// Connects the left of one object to the right of another.
        /// </summary>
        LeftRight,
        /// <summary>
        /// Connects the left of one object to the right of another with an arc.
        /// </summary>
        LeftRightCurve,
        /// <summary>
        /// Connects the top of one object to the bottom of another.
        /// </summary>
        Straight,
        /// <summary>
        /// Connects the top of one object to the right of another.
        /// </summary>
        TopRight,
        /// <summary>
        /// Connects the top of one object to the right of another with an arc.
        /// </summary>
        TopRightCurve,
        /// <summary>
        /// Connects the left of one object to the right of another.
        /// </summary>
        UpDown,
        /// <summary>
        /// Connects the left of one object to the right of another with an arc.
        /// </summary>
        UpDownCurve,
    } 
}
