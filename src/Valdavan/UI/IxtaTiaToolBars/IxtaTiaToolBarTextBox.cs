using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Textfeld in der Toolbar
    /// </summary>
    public class IxtaTiaToolBarTextBox : IxtaTiaToolBarContainerControl {
        public IxtaTiaToolBarTextBox() {
            base.Initialize(new TextBox());
        }
    }
}
