/*
 * Declares two flag sets, one for image file formats and one for color type. The format values
 * skip 8 and 128, so those bits stand for no format.
 */
using System;
 

namespace Valdavan.UI.IxtaTiaCanvas
{
    [Flags()]
    enum IxtaTiaImageFileFormat
    {
        None = 0,
        Bmp = 1,
        Emf = 2,
        Exif = 4,
        Gif = 16,
        Jpeg = 32,
        Png = 64,
        Tiff = 256,
        Wmf = 512
    }

    [Flags()]
    enum IxtaTiaImageType
    {
        None = 0,
        Color = 1,
        Grayscale = 2,
        Monochrome = 4
    }
}
