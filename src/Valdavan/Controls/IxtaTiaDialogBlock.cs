/*
 * User control that docks itself to the bottom of its parent. It carries a two-pixel bevel docked
 * along its own top edge, which serves as the separator line.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavan.Controls
{
    /// <summary>
    /// Block docked at the bottom of a dialog, separated by a bevel line.
    /// </summary>
    [ToolboxItem(true)]
    [Designer(typeof(IxtaTiaDialogBlockDesigner))]
    public class IxtaTiaDialogBlock : UserControl
    {
        private Container components;
        private IxtaTiaBevel bevel;

        public IxtaTiaDialogBlock()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the bottom docking applies whatever the designer
            // code sets up.
            this.Dock = DockStyle.Bottom;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the bevel is configured and added, so it is not recalculated
        /// for each property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.bevel = new IxtaTiaBevel();
            this.SuspendLayout();
            // 
            // bevel
            // 
            this.bevel.Dock = DockStyle.Top;
            this.bevel.Location = new Point(0, 0);
            this.bevel.Name = "bevel";
            this.bevel.Size = new Size(416, 2);
            this.bevel.TabIndex = 0;
            this.bevel.TabStop = false;
            // 
            // IxtaTiaDialogBlock
            // 
            this.Controls.Add(this.bevel);
            this.Name = "IxtaTiaDialogBlock";
            this.Size = new Size(416, 40);
            this.ResumeLayout(false);
        }
    }
}
