namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies how to draw the background of a control.
    /// </summary>
    enum IxtaTiaBackgroundStyle
    {
        /// <summary>
        /// Fills the background with a specified constant color.
        /// </summary>
        Constant,

        /// <summary>
        /// Fills the background with a gradient that is either vertical or
        /// horizontal in direction and blends from one color to another.
        /// </summary>
        Gradient,

        /// <summary>
        /// Fills the background with a vertical gradient. This is the same
        /// as the Gradient style, except that the gradient has no direction
        /// and is always vertical.
        /// </summary>
        VerticalGradient,

        /// <summary>
        /// Fills the background with a tube gradient - bright in the middle,
        /// fading to dark on the edges.
        /// </summary>
        Tube,
    } 
}
