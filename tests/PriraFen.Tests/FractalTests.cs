using System;
using System.Collections.Generic;
using System.Drawing;
using PelraRo;
using PriraFen.Fractals;
using Xunit;

namespace PriraFen.Tests
{
    public class FractalTests
    {
        // The fractal list of PriraFenMain, in its order.
        private static AbstractFractal[] MainList()
        {
            return new AbstractFractal[]
            {
                new Fractals.MandelbrotSet(), new Fractals.JuliaSet(), new CustomFractal(), new MandelbrotSetEx(),
                new Manowarj(), new Newton(), new Spider(), new FourthPowerJuliaSet(), new MandelzPower(),
                new Manowar(), new Marks_Mandel(), new Magnet2m(), new Magnet1j(), new Magnet1m(), new Magnet2j(),
                new Barnsleyj1(), new Barnsleyj2(), new Barnsleyj3(), new Barnsleym1(), new Barnsleym2(),
                new Barnsleym3(), new Escher_Julia(), new Unity(), new Lambda_fn_fn1(), new Cmplx_Marks_Jul(),
                new Cmplx_Marks_Mand(), new Mandelbrot_Equivalent(), new Forthy_Basin(), new Julfn_Exp(),
                new Julfn_zslqsrd(), new Julia_fn_and_fn1(), new Jul_Z_zpwr(), new Lambda_fn(), new Lambda(),
                new Mandel_fn_fn1(), new Mandel_fn(), new Man_fn_exp(), new Manzz_Pwr(), new Marks_Mandel_Pwr(),
                new fn_z_fn_pix(), new Fn_z_z(), new Fn1_Fn2(), new FnZ_Z(), new sqr_1_fn(), new sqr_fn(),
                new Tetrate(), new Tims_Error()
            };
        }

        [Fact]
        public void EveryFractalOfTheListRendersItsDefaultViewInSeveralColours()
        {
            Color[] palette = new Color[256];
            for (int i = 0; i < palette.Length; i++)
                palette[i] = Color.FromArgb(i, 255 - i, (i * 7) % 256);
            AbstractFractal[] list = MainList();
            Assert.Equal(47, list.Length);
            var failures = new List<string>();
            foreach (AbstractFractal fractal in list)
            {
                fractal.ColorMap = palette;
                var colours = new HashSet<int>();
                try
                {
                    using (var bitmap = new Bitmap(32, 32))
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        new DataGenerator(fractal, g, new Rectangle(0, 0, 32, 32)).HighQualityRender();
                        for (int y = 0; y < 32; y++)
                            for (int x = 0; x < 32; x++)
                                colours.Add(bitmap.GetPixel(x, y).ToArgb());
                    }
                    if (colours.Count < 2)
                        failures.Add(fractal.Name + ": one colour");
                }
                catch (Exception e)
                {
                    failures.Add(fractal.Name + ": " + e.GetType().Name + " " + e.Message);
                }
            }
            Assert.Empty(failures);
        }
    }
}
