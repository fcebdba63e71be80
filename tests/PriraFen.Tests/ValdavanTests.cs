using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Valdavan.Shared.Drawing;
using Valdavan.Shared.Serialization;
using Valdavan.UI;
using Valdavan.WinApi;
using Xunit;

namespace PriraFen.Tests
{
    public class ValdavanTests
    {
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
                Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), gray.GetPixel(0, 0).ToArgb());
                Assert.Equal(128, gray.GetPixel(1, 0).A);
                Assert.Equal(gray.GetPixel(1, 0).R, gray.GetPixel(1, 0).B);
                Assert.Equal(Color.FromArgb(200, 100, 0).ToArgb(), source.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void MonochromeTurnsAveragesFrom128White()
        {
            using (var source = Pixels(Color.FromArgb(127, 127, 127), Color.FromArgb(128, 128, 128), Color.FromArgb(255, 0, 200)))
            using (var mono = IxtaTiaControlPaint.GetMonochromeBitmap(source))
            {
                Assert.Equal(Color.Black.ToArgb(), mono.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), mono.GetPixel(1, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), mono.GetPixel(2, 0).ToArgb());
            }
        }

        [Fact]
        public void GraphKeepsEachObjectOnceUnderItsCode()
        {
            var graph = new IxtaTiaGraph();
            object first = "a", second = "b", third = "c";
            graph.Add(first);
            graph.Add(first);
            graph.Add(second, 5);
            graph.Add(second, 5);
            graph[third] = 7;
            Assert.Equal(0, graph[first]);
            Assert.Equal(5, graph[second]);
            Assert.Equal(7, graph[third]);
            Assert.Same(second, graph[5]);
        }

        [Fact]
        public void ShouldDrawOnlyWhatOverlapsTheClip()
        {
            var clip = new Rectangle(0, 0, 50, 50);
            Assert.True(IxtaTiaHelper.ShouldDraw(new Rectangle(40, 40, 20, 20), clip));
            Assert.False(IxtaTiaHelper.ShouldDraw(new Rectangle(100, 10, 20, 20), clip));
            Assert.False(IxtaTiaHelper.ShouldDraw(new Rectangle(10, -40, 20, 20), clip));
        }

        [Fact]
        public void UniqueTabsRefuseARangeThatRepeatsATab()
        {
            var tabs = RibbonTabCollection.Unique(new RibbonTabCollection());
            using (var tab = new RibbonTab())
            {
                Assert.Throws<ArgumentException>(() => tabs.AddRange(new[] { tab, tab }));
                Assert.Throws<ArgumentException>(() => tabs.AddRange(new RibbonTabCollection(new[] { tab, tab })));
                Assert.Empty(tabs);
            }
        }

        [Fact]
        public void NotificationAndBrushStructsHaveTheNative64BitLayout()
        {
            Assert.Equal(8, IntPtr.Size);
            Assert.Equal(16, (int)Marshal.OffsetOf(typeof(NMHDR), "code"));
            Assert.Equal(24, Marshal.SizeOf(typeof(NMHDR)));
            Assert.Equal(56, (int)Marshal.OffsetOf(typeof(NMCUSTOMDRAW), "dwItemSpec"));
            Assert.Equal(72, (int)Marshal.OffsetOf(typeof(NMCUSTOMDRAW), "lItemlParam"));
            Assert.Equal(80, (int)Marshal.OffsetOf(typeof(NMTVCUSTOMDRAW), "clrText"));
            Assert.Equal(16, Marshal.SizeOf(typeof(LOGBRUSH)));
        }
    }
}
