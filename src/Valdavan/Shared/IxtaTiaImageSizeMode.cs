namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies how an image is positioned within a IxtaTiaScalablePictureBox.
    /// </summary>
    enum IxtaTiaImageSizeMode
    {
        /// <summary>
        /// The image is displayed in the center.
        /// </summary>
        CenterImage,
        /// <summary>
        /// The image is placed in the upper-left corner and clipped, if necessary.
        /// </summary>
        Normal,
        /// <summary>
        /// The image in the AutoSizePictureBox is stretched or shrunk to fit the size of the AutoSizePictureBox.
        /// </summary>
        StretchImage,
        /// <summary>
        /// The image in the IxtaTiaAutoSizePictureBox is scaled to fit the size of the IxtaTiaAutoSizePictureBox.
        /// </summary>
        ScaleToFit
    }
}
