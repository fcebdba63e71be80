/*
 * Designer that removes the top and bottom resize handles, so the control can be widened in the
 * designer but not made taller.
 */
using System.Windows.Forms.Design;

namespace Valdavan.Controls
{
    /// <summary>
    /// Designer that disables vertical resizing.
    /// </summary>
    internal class IxtaTiaDirectorySelectorDesigner : ControlDesigner
    {
        public IxtaTiaDirectorySelectorDesigner()
        {
        }

        public override SelectionRules SelectionRules
        {
            get
            {
                // Clears only the two vertical sizing flags and keeps every other rule the base
                // designer grants.
                return base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable);
            }
        }
    }
}
