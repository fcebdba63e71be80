 

namespace Valdavan.UI.IxtaTiaToolBars
{
    /// <summary>
    /// Button is 0 and is therefore the default style.
    /// </summary>
    public enum IxtaTiaToolBarButtonStyle {
        Button, 
        ToogleButton}
}
