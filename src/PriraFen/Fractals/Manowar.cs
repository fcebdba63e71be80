using System;
using PelraRo;
using Exocortex.DSP;
namespace PriraFen.Fractals
{
    /// <summary>
    /// Mandelbrot form of Manowarj: c is the pixel, and z and the previous z start there
    /// </summary>
    [Serializable]
    internal class Manowar : AbstractFractal
    {
        public Manowar()
        {
        }

        #region Methoden

        public override string Name
        {
            get
            {
                return "Manowar";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            Complex c = z;

            Complex zz = z;
            // Seeds h with the first step difference.
            Complex h = z * z + zz + c - z;
            iteration = 0;

            while (iteration <= _maxIterations)
            {
                //%bailout algorithm 1
                if (CheckBailout(z))
                    return;

                //%bailout algorithm from Fractint
                if (CheckPerturbation(h))
                    return;

                //%periodicity checking
                h = z;

                // Adds the z before this one, then keeps this one for the next step.
                z = z * z + zz + c;
                zz = h;
                h = z - h;
                iteration++;
            }
            // Undoes the last increment when the iteration limit is reached.
            iteration--;
        } 
        #endregion
    }
}
