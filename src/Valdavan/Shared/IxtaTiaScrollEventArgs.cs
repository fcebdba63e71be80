/*
 * An immutable pair of a scroll bar style and a scroll position, set by the constructor and read
 * through getters. It derives from object, not EventArgs.
 */
namespace Valdavan.Shared
{
    internal class IxtaTiaScrollEventArgs
    {
        #region Fields

        private IxtaTiaScrollBarStyle scrollBarStyle;
        private int scrollPos;

        #endregion

        #region Properties

        public IxtaTiaScrollBarStyle ScrollBarStyle {get {return scrollBarStyle;}}
        public int ScrollPos {get {return scrollPos;}}
        #endregion

        #region Constructors

        public IxtaTiaScrollEventArgs(IxtaTiaScrollBarStyle scrollBarStyle, int scrollPos)
        {
            this.scrollBarStyle = scrollBarStyle;
            this.scrollPos = scrollPos;
        }

        #endregion
    }
}
