/*
 * Gathers UI enums and a popup callback. TextAndImage equals ImageOnly OR TextOnly, and the
 * UpdateActions values are single bits that can be combined.
 */
namespace Valdavan.UI
{
    internal enum ColorScheme
    {
        Blue,
        Gray,
        Custom
    }

    public enum ImageTextDisplayFlags
    {
        ImageOnly = 1,
        TextOnly = 2,
        TextAndImage = 3
    }

    internal delegate void RibbonPopupEventHandler(object sender);

    public enum UpdateActions
    { 
      justredraw=0x0001,
      mousedown=0x0002,
      mousemove=0x0004,
      mouseup=0x0008
    }

}
