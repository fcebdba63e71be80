/*
 * Mandelbrot-type form of the Barnsley map. The pixel becomes the parameter ci and z starts at
 * zero. Each step shifts z by -1 or +1 by the sign of its real part, then multiplies by ci.
 */
using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Barnsleym1 : AbstractFractal
    {
        public Barnsleym1()
            : base()
        {
            _maxIterations = 100;
            _bailoutValue = 4.0;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Barnsleym1"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            Complex ci = z;
            Complex zOld = z;
            // zOld keeps the pixel value, so the first perturbation check sees ci rather than a
            // step difference.
            z = new Complex(0.0, 0.0);

            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                // A real part of exactly 0 counts as non-negative, so the first step from zero
                // gives -ci.
                z = (z.Re >= 0.0) ? (z - 1.0) * ci : (z + 1.0) * ci;
                zOld = z - zOld;
            }

            iteration--;
        }
        #endregion
    }
}
