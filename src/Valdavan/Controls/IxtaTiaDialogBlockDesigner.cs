using System.Windows.Forms.Design;

namespace Valdavan.Controls
{
    /// <summary>
    /// Designer that lets the bottom-docked block be resized only vertically.
    /// </summary>
    internal class IxtaTiaDialogBlockDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                // The dock fixes the width, so the left and right grips are cleared.
                return base.SelectionRules & ~(SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
            }
        }
    }
}
