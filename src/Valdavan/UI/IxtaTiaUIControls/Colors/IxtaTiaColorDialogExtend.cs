#region Using Directives
using System.Windows.Forms;
#endregion
namespace Valdavan.UI.IxtaTiaUIControls.Colors {
    /// <summary>
    /// The colour dialog, opened with the custom colour part shown.
    /// </summary>
    public class IxtaTiaColorDialogExtend : ColorDialog {
        public IxtaTiaColorDialogExtend() {
            this.FullOpen = true;
        }
    }
}
