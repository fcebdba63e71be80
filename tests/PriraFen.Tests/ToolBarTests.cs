using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Valdavan.UI.IxtaTiaToolBars;
using Xunit;

namespace PriraFen.Tests
{
    public class ToolBarTests
    {
        // A shown form with a home docked at the top, as the main form sets them up.
        private static IxtaTiaToolBarHome Home(Form form, params IxtaTiaToolBar[] bars)
        {
            var home = new IxtaTiaToolBarHome();
            var manager = new IxtaTiaToolBarDockManager();
            foreach (var bar in bars)
            {
                home.Controls.Add(bar);
                bar.DockManager = manager;
            }
            home.Dock = DockStyle.Top;
            home.DockManager = manager;
            home.MinSize = 0;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.ClientSize = new Size(600, 300);
            form.Controls.Add(home);
            form.Show();
            Application.DoEvents();
            return home;
        }

        private static IxtaTiaToolBarButton Button()
        {
            return new IxtaTiaToolBarButton(new Bitmap(16, 16), null, false);
        }

        // Hands the bar a mouse event the way the control gets it from the window system.
        private static void Mouse(Control bar, string name, MouseButtons button, Point pt)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bar, new object[] { new MouseEventArgs(button, 1, pt.X, pt.Y, 0) });
            Application.DoEvents();
        }

        private static void Click(IxtaTiaToolBar bar, IxtaTiaToolBarControl item)
        {
            Rectangle r = bar.ControlToBar(item.ClientRectangle);
            Point pt = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
            Mouse(bar, "OnMouseMove", MouseButtons.None, pt);
            Mouse(bar, "OnMouseDown", MouseButtons.Left, pt);
            Mouse(bar, "OnMouseUp", MouseButtons.Left, pt);
        }

        [Fact]
        public void ButtonClickComesFromTheEnabledButtonUnderTheMouse()
        {
            var bar = new IxtaTiaToolBar();
            IxtaTiaToolBarButton first = Button(), second = Button(), disabled = Button();
            disabled.Enabled = false;
            bar.Buttons.AddRange(new IxtaTiaToolBarControl[] { first, new IxtaTiaToolBarSeparator(), second, disabled });
            var clicked = new List<IxtaTiaToolBarButtonBase>();
            bar.ButtonClick += (sender, btn) => clicked.Add(btn);
            using (var form = new Form())
            {
                Home(form, bar);
                Click(bar, second);
                Click(bar, disabled);
            }
            Assert.Equal(new IxtaTiaToolBarButtonBase[] { second }, clicked);
        }

        [Fact]
        public void ItemsStartAfterTheGripAndHostedControlsSitInTheirItem()
        {
            // The gradient bar of the main form: its designer puts the hosted control at 79,2 and
            // sizes the bar 367 wide.
            var bar = new IxtaTiaToolBar();
            var label = new IxtaTiaToolBarLabel();
            var box = new IxtaTiaToolBarTextBox();
            var space = new IxtaTiaToolBarSpace();
            ((ISupportInitialize)bar).BeginInit();
            bar.Buttons.AddRange(new IxtaTiaToolBarControl[] { label, box, space, Button() });
            label.Text = "Gradient:";
            label.Width = 70;
            box.Width = 250;
            space.Width = 10;
            ((ISupportInitialize)bar).EndInit();
            Assert.Equal(new Point(79, 2), bar.Controls[0].Location);
            Assert.Equal(new Size(367, 25), bar.Size);
        }
    }
}
