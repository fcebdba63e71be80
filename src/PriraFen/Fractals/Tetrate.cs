/*
 * Iterates z → c^z with both z and c set to the pixel, producing the tower c, c^c, c^(c^c) and so
 * on. The loop returns when CheckBailout reports true on z or CheckPerturbation reports true on h,
 * the change from the last step.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// Tetration c^c^c^...
    /// </summary>
    [Serializable]
    internal class Tetrate : AbstractFractal
    {
        public Tetrate()
        {
        }

        #region Methoden

        public override string Name
        {
            get
            {
                return "Tetrate";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            Complex c = new Complex(re, im);

            // h starts as the first step's change, c^z − z, so a start point already near a fixed
            // point can stop at iteration 0.
            Complex h = ComplexMath.Pow(c, z) - z;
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

                z = ComplexMath.Pow(c, z);

                h = z - h;

                iteration++;
            }
            // A point that never escapes is reported with iteration set straight to _maxIterations
            // rather than decremented from the loop exit value.
            iteration = _maxIterations;
        }
        #endregion
    }
}
