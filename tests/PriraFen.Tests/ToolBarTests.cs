/*
 * Exercises the toolbar library on a real form: Home docks an IxtaTiaToolBarHome at the top of a
 * shown 600 by 300 form and adds the bars to it, all sharing one dock manager. Mouse input reaches
 * a bar by invoking Control's protected handlers through reflection, each followed by DoEvents.
 * Drag presses on the grip and releases at a point of the form, turned into bar coordinates. The
 * tests cover clicks, floating and docking, new rows, item layout, overflow behind the extension
 * button, a hosted font box, the home's refusal of other controls and a floating bar's close
 * button.
 */
using System;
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
                // Bars and home share one manager, which moves a bar between the home and a
                // floating window.
                bar.DockManager = manager;
            }
            home.Dock = DockStyle.Top;
            home.DockManager = manager;
            // MinSize 0 lets the home's height follow its bars alone, which the new-row test
            // reads.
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

        private static void Click(IxtaTiaToolBar bar, IxtaTiaToolBarControl item, MouseButtons button)
        {
            // ControlToBar maps the item's rectangle into bar coordinates; the click lands in its
            // centre, after a move so the bar sees the pointer over the item before the press.
            Rectangle r = bar.ControlToBar(item.ClientRectangle);
            Point pt = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
            Mouse(bar, "OnMouseMove", MouseButtons.None, pt);
            Mouse(bar, "OnMouseDown", button, pt);
            Mouse(bar, "OnMouseUp", button, pt);
        }

        // Drags the bar by its grip to a point of the form, where the home starts at 0,0.
        private static void Drag(IxtaTiaToolBar bar, Form form, Point to)
        {
            // Point 4,12 lies on the grip at the bar's left edge; the target goes from form
            // coordinates to the screen and then into the bar's own.
            Mouse(bar, "OnMouseDown", MouseButtons.Left, new Point(4, 12));
            Mouse(bar, "OnMouseMove", MouseButtons.Left, bar.PointToClient(form.PointToScreen(to)));
            Mouse(bar, "OnMouseUp", MouseButtons.Left, bar.PointToClient(form.PointToScreen(to)));
        }

        [Fact]
        public void ButtonClickComesFromTheEnabledButtonUnderTheLeftButton()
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
                // Only the left click on the enabled second button is reported; the disabled
                // button and the right click add nothing.
                Click(bar, second, MouseButtons.Left);
                Click(bar, disabled, MouseButtons.Left);
                // The right button opens the toolbar area's context menu instead.
                Click(bar, first, MouseButtons.Right);
            }
            Assert.Equal(new IxtaTiaToolBarButtonBase[] { second }, clicked);
        }

        [Fact]
        public void DraggedOutOfItsHomeItFloatsAndDraggedBackItDocks()
        {
            var bar = new IxtaTiaToolBar();
            bar.Buttons.Add(Button());
            using (var form = new Form())
            {
                IxtaTiaToolBarHome home = Home(form, bar);
                // Dropped at 100,200, below the home, the bar floats in a window of its own.
                Drag(bar, form, new Point(100, 200));
                Assert.True(bar.WindowAppearance);
                Assert.NotSame(form, bar.FindForm());

                Drag(bar, form, new Point(100, 10));
                Assert.False(bar.WindowAppearance);
                Assert.Same(home, bar.Parent);
                // Docked again in the home at x 96, which is the drop point 100 less the 4 pixels
                // by which the grip was held; y is 2 inside the home.
                Assert.Equal(new Point(96, 2), bar.Location);
            }
        }

        [Fact]
        public void DraggedBelowItsRowItOpensANewRow()
        {
            IxtaTiaToolBar left = new IxtaTiaToolBar(), right = new IxtaTiaToolBar();
            left.Buttons.Add(Button());
            right.Buttons.Add(Button());
            // Placed at x 200 in the first row, so both bars start on one row.
            right.PreferredDockLocation = new Point(200, 0);
            using (var form = new Form())
            {
                IxtaTiaToolBarHome home = Home(form, left, right);
                Assert.Equal(left.Top, right.Top);
                // Dropped 8 pixels below the home, the bar opens a row of its own one pixel under
                // the first bar; its left is 54 less the grip's 4, so 50, and the home grows to
                // end at its bottom.
                Drag(right, form, new Point(54, home.Height + 8));
                Assert.Equal(left.Bottom + 1, right.Top);
                Assert.Equal(50, right.Left);
                Assert.Equal(right.Bottom, home.Height);
            }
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
            // The items and widths are set between BeginInit and EndInit, so the bar lays out once
            // at EndInit.
            bar.Buttons.AddRange(new IxtaTiaToolBarControl[] { label, box, space, Button() });
            label.Text = "Gradient:";
            label.Width = 70;
            box.Width = 250;
            space.Width = 10;
            ((ISupportInitialize)bar).EndInit();
            // The text box's control starts at 79, right after the 70-wide label, and the bar's
            // width of 367 spans the label, box and space widths, 330 together, plus the grip and
            // the button.
            Assert.Equal(new Point(79, 2), bar.Controls[0].Location);
            Assert.Equal(new Size(367, 25), bar.Size);
        }

        [Fact]
        public void ItemsPastTheHomesEdgeGoBehindTheExtensionButton()
        {
            // As the gradient bar behind the standard one: narrowing the home moves it left,
            // and then it gets shorter.
            IxtaTiaToolBar left = new IxtaTiaToolBar(), bar = new IxtaTiaToolBar();
            left.Buttons.Add(Button());
            IxtaTiaToolBarButton first = Button(), last = Button();
            bar.Buttons.AddRange(new IxtaTiaToolBarControl[] { first, new IxtaTiaToolBarTextBox(), last });
            bar.PreferredDockLocation = new Point(200, 0);
            using (var form = new Form())
            {
                IxtaTiaToolBarHome home = Home(form, left, bar);
                // At 600 wide every item fits, so the last button is found at its own place as
                // index 2.
                Assert.Equal(2, bar.FindButtonIndex(bar.ControlToBar(last.ClientRectangle).Location));

                // At 150 wide the bar stays two pixels within the home and its hosted text box
                // moves past the bar's width; the last button is no longer found, while the first
                // still is.
                form.ClientSize = new Size(150, 300);
                Application.DoEvents();
                Assert.True(bar.Right <= home.Width - 2);
                Assert.True(bar.Controls[0].Left >= bar.Width);
                Assert.Equal(-1, bar.FindButtonIndex(bar.ControlToBar(last.ClientRectangle).Location));
                Assert.Equal(0, bar.FindButtonIndex(bar.ControlToBar(first.ClientRectangle).Location));

                // Widening again brings the last button back.
                form.ClientSize = new Size(600, 300);
                Application.DoEvents();
                Assert.Equal(2, bar.FindButtonIndex(bar.ControlToBar(last.ClientRectangle).Location));
            }
        }

        [Fact]
        public void AFontComboBoxListsTheFontsReportsTheChoiceAndStaysDisabledWithItsItem()
        {
            var bar = new IxtaTiaToolBar();
            var fonts = new IxtaTiaToolBarFontComboBox();
            // Disabled before the bar is shown, so the hosted combo box, the bar's first control,
            // must be disabled too.
            fonts.Enabled = false;
            bar.Buttons.Add(fonts);
            var chosen = new List<object>();
            fonts.SelectedIndexChanged += (sender, e) => chosen.Add(((ComboBox)sender).SelectedItem);
            using (var form = new Form())
            {
                Home(form, bar);
                Assert.False(bar.Controls[0].Enabled);
                // Setting the index in code still raises SelectedIndexChanged once, with a
                // FontComboItem as the selection.
                fonts.AddInstalledFonts();
                fonts.SelectedIndex = 0;
            }
            Assert.IsType<FontComboItem>(Assert.Single(chosen));
        }

        [Fact]
        public void TheHomeRefusesAnyOtherControlAndStaysUsable()
        {
            var bar = new IxtaTiaToolBar();
            bar.Buttons.Add(Button());
            using (var form = new Form())
            {
                IxtaTiaToolBarHome home = Home(form, bar);
                // A control that is not a toolbar is refused with ArgumentException, the bar stays
                // the home's only control, and a layout after the refusal still runs.
                Assert.Throws<ArgumentException>(() => home.Controls.Add(new Label()));
                Assert.Same(bar, Assert.Single(home.Controls));
                home.PerformLayout();
            }
        }

        [Fact]
        public void TheCloseButtonOfAFloatingBarHidesItUntilItIsShownAgain()
        {
            var bar = new IxtaTiaToolBar();
            bar.Buttons.Add(Button());
            using (var form = new Form())
            {
                Home(form, bar);
                Drag(bar, form, new Point(100, 200));
                Form window = bar.FindForm();

                // After floating, a release 10 pixels left of the bar's right edge at y 10 hits
                // its close button, which hides the bar and its window.
                Mouse(bar, "OnMouseUp", MouseButtons.Left, new Point(bar.Width - 10, 10));
                Assert.False(window.Visible);
                Assert.False(bar.Visible);
                // Showing the bar again shows its floating window too.
                bar.Visible = true;
                Assert.True(window.Visible);
                // The floating window is disposed here, as the using block covers only the test
                // form.
                window.Dispose();
            }
        }
    }
}
