/*
 * Checks the shared image helpers, the animated and roll-editing controls, 3D line drawing, the
 * graph and ribbon-tab collections, and native struct layouts. Each fact builds its own inputs.
 * Facts that need a live window create a Form and show it, then wait on messages through helpers
 * in MainFormTests. Get and Call on MainFormTests reach private fields and protected methods by
 * name. Bitmaps from Pixels are one pixel high, so the x index picks the test colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Valdavan.Shared.Drawing;
using Valdavan.Shared.Serialization;
using Valdavan.UI;
using Valdavan.UI.IxtaTiaUIControls;
using Valdavan.UI.IxtaTiaUIControls.Design;
using Valdavan.UI.IxtaTiaUIControls.Drawing3D;
using Valdavan.WinApi;
using Xunit;

namespace PriraFen.Tests
{
    public class ValdavanTests
    {
        /// <summary>
        /// Builds a colors.Length by 1 bitmap with pixel x set to colors[x]. The caller owns and
        /// disposes it.
        /// </summary>
        private static Bitmap Pixels(params Color[] colors)
        {
            var bitmap = new Bitmap(colors.Length, 1);
            for (int x = 0; x < colors.Length; x++)
                bitmap.SetPixel(x, 0, colors[x]);
            return bitmap;
        }

        [Fact]
        public void GrayscaleAveragesTheChannelsAndKeepsAlphaAndSource()
        {
            using (var source = Pixels(Color.FromArgb(200, 100, 0), Color.FromArgb(128, 30, 60, 90)))
            using (var gray = IxtaTiaControlPaint.GetGrayscaleBitmap(source))
            {
                // The channels 200, 100 and 0 average to 100, so the opaque pixel becomes (100,
                // 100, 100).
                Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), gray.GetPixel(0, 0).ToArgb());
                Assert.Equal(128, gray.GetPixel(1, 0).A);
                // For the half-transparent pixel, only the kept alpha and equal channels are
                // checked, not an exact gray level.
                Assert.Equal(gray.GetPixel(1, 0).R, gray.GetPixel(1, 0).B);
                // The source is unchanged, so the helper returns a new bitmap rather than editing
                // its input.
                Assert.Equal(Color.FromArgb(200, 100, 0).ToArgb(), source.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void MonochromeTurnsAveragesFrom128White()
        {
            // Averages of 127 and 128 sit on either side of the threshold. The third pixel
            // averages (255 + 0 + 200) / 3 = 151.67, which is above it.
            using (var source = Pixels(Color.FromArgb(127, 127, 127), Color.FromArgb(128, 128, 128), Color.FromArgb(255, 0, 200)))
            using (var mono = IxtaTiaControlPaint.GetMonochromeBitmap(source))
            {
                Assert.Equal(Color.Black.ToArgb(), mono.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), mono.GetPixel(1, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), mono.GetPixel(2, 0).ToArgb());
            }
        }

        [Fact]
        public void GlassRollerRepaintsOnTheUiThreadWhileBusy()
        {
            using (var form = new Form())
            {
                var roller = new IxtaTiaProgressRollerGlass { Size = new Size(40, 40) };
                form.Controls.Add(roller);
                form.Show();
                var threads = new List<int>();
                // Records the thread of every invalidation. The lock guards the list in case the
                // handler runs on another thread.
                roller.Invalidated += (s, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                roller.Busy = true;
                // Waiting for more than three repaints lets several animation steps pass before
                // the check.
                MainFormTests.WaitFor(() => { lock (threads) return threads.Count > 3; });
                roller.Busy = false;
                // Every recorded id must be the test thread, which created and owns the form.
                lock (threads)
                    Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            }
        }

        [Fact]
        public void SpiralStopsItsTimerWhenDisposed()
        {
            var spiral = new IxtaTiaSpiral();
            // Reads the private timer field named "tmr" before disposal, so it can still be
            // inspected afterwards.
            var timer = MainFormTests.Get<System.Windows.Forms.Timer>(spiral, "tmr");
            spiral.Dispose();
            Assert.False(timer.Enabled);
        }

        [Fact]
        public void MatrixRollerRollsAboutTheDrawnCentreOfAWideControl()
        {
            using (var form = new Form())
            {
                var roller = new IxtaTiaMatrixRoller { Size = new Size(200, 100) };
                form.Controls.Add(roller);
                form.Show();
                // Lets the shown form handle its pending layout and paint messages before the
                // mouse events are sent.
                Application.DoEvents();
                // The globe is drawn around (100, 50) with a radius of 50: a press at its centre
                // and a drag 25 pixels straight down roll it by half of PI/2, in direction 0.
                Cursor.Position = roller.PointToScreen(new Point(100, 50));
                // OnMouseDown and OnMouseMove are protected, so Call invokes them by name.
                MainFormTests.Call(roller, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                MainFormTests.Call(roller, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 75, 0));
                Assert.Equal(0f, roller.Roll.RollDirection);
                // Trace: 25 / 50 = 0.5, and 0.5 × PI/2 = PI/4. It is compared to four decimal
                // places.
                Assert.Equal(Math.PI / 4, roller.Roll.RollAmount, 4);
            }
        }

        [Fact]
        public void RollSelectorOpensOnTheAnglesOfADragLeftOfCentre()
        {
            // A drag left of the globe's centre gives negative angles: -PI/2 is 270 degrees.
            using (var selector = new RollEditor.RollSelector(new Roll(-(float)Math.PI / 2, 0.5f, -(float)Math.PI)))
            {
                // -PI/2 plus 2·PI gives 3·PI/2, and a theta of -PI is reported as PI.
                Assert.Equal(3 * Math.PI / 2, selector.Value.RollDirection, 4);
                Assert.Equal(Math.PI, selector.Value.Theta, 4);
                // The label keeps the control's own German text. 3·PI/2 shows as 270 degrees.
                Assert.Equal("Richtung: 270°", MainFormTests.Get<Label>(selector, "_lblDir").Text);
            }
        }

        [Fact]
        public void RotationControlTurnsItsPointerToAnAngleGivenInAUnit()
        {
            // 100 gon are 90 degrees: the pointer stands straight up from the middle.
            using (var dial = new IxtaTiaRotationControl(EAngleMeasure.Grad, 100))
            {
                // Pointer is a private path. A bounding box under 1 pixel wide and over 20 high
                // means a vertical line.
                RectangleF pointer = MainFormTests.Get<System.Drawing.Drawing2D.GraphicsPath>(dial, "Pointer").GetBounds();
                Assert.True(pointer.Width < 1 && pointer.Height > 20);
            }
        }

        [Fact]
        public void ValueScrollBarPlacesAThumbOfAnotherWidthAtItsValue()
        {
            using (var bar = new IxtaTiaValueScrollBar { Size = new Size(200, 16), Value = 50 })
            {
                // The width is set after Value, so the thumb is placed using the new width.
                bar.BarWidth = 40;
                // The thumb covers 80 to 120, half way along the 128 pixels from 16: a press at 115
                // grabs it and leaves the value.
                MainFormTests.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 115, 8, 0));
                // An unchanged value shows the press landed on the thumb instead of paging the
                // bar.
                Assert.Equal(50, bar.Value);
            }
        }

        [Fact]
        public void Graphics3DDrawsEveryLineOfAPolylineAboveTheThreshold()
        {
            // The four corners of a square, all at z = 1.
            var square = new[] { new IxtaTiaVector3(5, 5, 1), new IxtaTiaVector3(15, 5, 1), new IxtaTiaVector3(15, 15, 1), new IxtaTiaVector3(5, 15, 1) };
            using (var bitmap = new Bitmap(20, 20))
            using (var gr = Graphics.FromImage(bitmap))
            {
                gr.Clear(Color.White);
                // With a threshold of 0, every point's z lies above it, so every segment should be
                // drawn.
                IxtaTiaGraphics3D.DrawLines(gr, Pens.Black, square, 0f);
                // The right edge, from the second point to the third.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(15, 10).ToArgb());
            }
        }

        [Fact]
        public void Vector3EmptyIsTheZeroVector()
        {
            // Assert.Equal compares by value, so Empty must equal a freshly built zero vector.
            Assert.Equal(new IxtaTiaVector3(0f, 0f, 0f), IxtaTiaVector3.Empty);
        }

        [Fact]
        public void GraphKeepsEachObjectOnceUnderItsCode()
        {
            var graph = new IxtaTiaGraph();
            object first = "a", second = "b", third = "c";
            // Adding the same object twice without a code keeps it once, with code 0.
            graph.Add(first);
            graph.Add(first);
            graph.Add(second, 5);
            graph.Add(second, 5);
            // The object indexer's setter also adds a new object under the given code.
            graph[third] = 7;
            Assert.Equal(0, graph[first]);
            Assert.Equal(5, graph[second]);
            Assert.Equal(7, graph[third]);
            // The integer indexer looks up the object stored under code 5, and Assert.Same checks
            // it is that exact reference.
            Assert.Same(second, graph[5]);
        }

        [Fact]
        public void ShouldDrawOnlyWhatOverlapsTheClip()
        {
            var clip = new Rectangle(0, 0, 50, 50);
            // Spans 40 to 60 on both axes, overlapping the clip's corner. The second lies right of
            // x = 50, and the third spans y -40 to -20, above the clip.
            Assert.True(IxtaTiaHelper.ShouldDraw(new Rectangle(40, 40, 20, 20), clip));
            Assert.False(IxtaTiaHelper.ShouldDraw(new Rectangle(100, 10, 20, 20), clip));
            Assert.False(IxtaTiaHelper.ShouldDraw(new Rectangle(10, -40, 20, 20), clip));
        }

        [Fact]
        public void UniqueTabsRefuseARangeThatRepeatsATab()
        {
            // Unique wraps a plain collection so repeated tabs are refused.
            var tabs = RibbonTabCollection.Unique(new RibbonTabCollection());
            using (var tab = new RibbonTab())
            {
                // Both the array and the collection overload of AddRange must throw.
                Assert.Throws<ArgumentException>(() => tabs.AddRange(new[] { tab, tab }));
                Assert.Throws<ArgumentException>(() => tabs.AddRange(new RibbonTabCollection(new[] { tab, tab })));
                // After the refused ranges nothing was added, not even the first copy of the tab.
                Assert.Empty(tabs);
            }
        }

        [Fact]
        public void NotificationAndBrushStructsHaveTheNative64BitLayout()
        {
            // The offsets below hold only in a 64-bit process, so this check fails first
            // elsewhere.
            Assert.Equal(8, IntPtr.Size);
            // NMHDR holds two 8-byte fields at 0 and 8, then code at 16, padded to 24.
            Assert.Equal(16, (int)Marshal.OffsetOf(typeof(NMHDR), "code"));
            Assert.Equal(24, Marshal.SizeOf(typeof(NMHDR)));
            // After the 24-byte header come the stage (padded to 32), hdc to 40, and a 16-byte
            // rect, so dwItemSpec lands at 56. It is followed by the state (padded) and
            // lItemlParam at 72.
            Assert.Equal(56, (int)Marshal.OffsetOf(typeof(NMCUSTOMDRAW), "dwItemSpec"));
            Assert.Equal(72, (int)Marshal.OffsetOf(typeof(NMCUSTOMDRAW), "lItemlParam"));
            // NMCUSTOMDRAW ends at 80, where clrText follows.
            Assert.Equal(80, (int)Marshal.OffsetOf(typeof(NMTVCUSTOMDRAW), "clrText"));
            // Two 4-byte fields followed by one 8-byte pointer-sized field give 16.
            Assert.Equal(16, Marshal.SizeOf(typeof(LOGBRUSH)));
        }
    }
}
