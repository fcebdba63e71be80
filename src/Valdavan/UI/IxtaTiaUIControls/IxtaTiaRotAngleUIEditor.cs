/*
 * Supplies the property grid's drop-down editor for rotation angles. EditValue seeds the rotation
 * control with the current value and waits in DropDownControl until the drop-down closes. It then
 * returns the control's value. Releasing the mouse in the control closes the drop-down, so one
 * click commits a choice.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Valdavan.UI.IxtaTiaUIControls
{
    /// <summary>
    /// Edits a IxtaTiaRotAngle in a drop-down holding one IxtaTiaRotationControl. The control is built
    /// on first use and reused for later edits.
    /// </summary>
    internal sealed class IxtaTiaRotAngleUIEditor : UITypeEditor
    {
        #region Fields

        private IxtaTiaRotationControl UIEditor;
        private IWindowsFormsEditorService edSvc;

        #endregion

        #region Methods

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Kept in a field because the MouseUp handler needs it to close the drop-down. Without
            // the service, the value comes back unchanged.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null)
            {
                return value;
            }
            if (UIEditor == null)
            {
                UIEditor = new IxtaTiaRotationControl();
                UIEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(UIEditor_MouseUp);
            }

            UIEditor.Value = (IxtaTiaRotAngle)value;

            edSvc.DropDownControl(UIEditor);

            return UIEditor.Value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        private void UIEditor_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (edSvc != null)
                edSvc.CloseDropDown();
        }

        #endregion
    }
}
