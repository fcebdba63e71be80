/*
 * Sets design-time sizing for a control: the top and bottom handles are removed, so its height
 * cannot be dragged in the designer, and only width sizing the base rules allow remains.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Valdavan.Controls
{
    class IxtaTiaBevelDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                return (base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable) );
            }
        }
    }
}
