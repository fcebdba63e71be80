using System.Drawing;
using Exocortex.DSP;
using PelraRo;
using PriraFen.Fractals;
using Xunit;

namespace PriraFen.Tests
{
    public class EngineTests
    {
        [Fact]
        public void MandelbrotRendersInteriorAndOutside()
        {
            var fractal = new MandelbrotSet();
            fractal.ColorMap = new[] { Color.Red, Color.Green, Color.Blue };
            using (var bitmap = new Bitmap(40, 40))
            using (var g = Graphics.FromImage(bitmap))
            {
                new DataGenerator(fractal, g, new Rectangle(0, 0, 40, 40)).HighQualityRender();
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
                Assert.NotEqual(Color.Blue.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
