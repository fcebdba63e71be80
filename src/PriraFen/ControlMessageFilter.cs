using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PriraFen
{
    /// <summary>
    /// Forwards mouse wheel messages to the control when the cursor is over it.
    /// </summary>
    internal class ControlMessageFilter : IMessageFilter  
    {
        //Define the Windows messahe for mouse wheel.
        private int WM_MOUSEWHEEL = 0x020A;

        //Each method returns bool. If the return is true, the message will be dropped. If false, the message will be passed on to the Windows or .NET message handing functions.

        // The control's OnMouseWheel, called directly: user32's SendMessage does not exist under Mono.
        private static readonly MethodInfo OnMouseWheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance);

        //Define the form control that this message filter will apply to
        private Control _control;
        //a flag for making code cleaner when evaluating if control has focus
        private bool _controlHasFocus;

        /// <summary>
        /// Focus handlers are attached once at construction; controls added later are not tracked.
        /// </summary>
        public ControlMessageFilter(Control control)
        {
            _control = control;
            AddFocusEvent(control);
        }

        /// <summary>
        /// Add GotFocus and LostFocus event to all controls (except any container control )
        /// inside the control used to instantiate this class
        /// alternately you can add event to each control manually using the event handler below
        /// </summary>
        /// <param name="parentControl"></param>
        private void AddFocusEvent(Control parentControl)
        {
            // Recurses into containers and hooks only leaf controls, since containers rarely
            // receive focus themselves.
            foreach (Control ctrl in parentControl.Controls)
            {
                // Add event to only contorl with no child controls
                if (ctrl.Controls.Count == 0)
                {
                    ctrl.GotFocus += new System.EventHandler(control_GotFocus);
                    ctrl.LostFocus += new System.EventHandler(control_LostFocus);
                }
                else
                {
                    AddFocusEvent(ctrl);
                }
            }
        }

        private void control_GotFocus(object sender, System.EventArgs e)
        {
            _controlHasFocus = true;
        }

        private void control_LostFocus(object sender, System.EventArgs e)
        {
            _controlHasFocus = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Only wheel messages are examined; every other message passes through unchanged.
            if (m.Msg == WM_MOUSEWHEEL)
            {
                Rectangle myControlRectangle = _control.RectangleToScreen(_control.ClientRectangle);
                Point p = Control.MousePosition;
                // Bounds are strict, so a cursor sitting exactly on the control's edge is not
                // counted as inside.
                if (((p.X > myControlRectangle.X) && (p.X < (myControlRectangle.X + myControlRectangle.Width))) && ((p.Y > myControlRectangle.Y) && (p.Y < (myControlRectangle.Y + myControlRectangle.Height))))
                {
                    // Hands the wheel to the control under the cursor, even when it lacks focus.
                    Point client = _control.PointToClient(p);
                    OnMouseWheel.Invoke(_control, new object[] { new MouseEventArgs(MouseButtons.None, 0, client.X, client.Y, (short)((long)m.WParam >> 16)) });
                    // Returning true drops the original message so it does not also scroll the
                    // focused control.
                    return true;
                }
            }
            return false;
        }
    }


}
