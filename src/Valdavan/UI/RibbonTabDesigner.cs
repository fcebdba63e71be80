using System.Windows.Forms.Design;

namespace Valdavan.UI
{
    /// <summary>
    /// Designer of RibbonTab: the tab control places and sizes its pages, so the page itself
    /// can be neither moved nor resized in the forms designer.
    /// </summary>
    internal class RibbonTabDesigner : ScrollableControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                return base.SelectionRules & ~(SelectionRules.AllSizeable | SelectionRules.Moveable);
            }
        }
    }
}
