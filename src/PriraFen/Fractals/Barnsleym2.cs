/*
 * Mandelbrot-type Barnsley variant. The pixel is the parameter ci and z starts at zero. Each step
 * shifts z by -1 or +1 by the sign of Im(z*ci) and multiplies by ci, stopping at the first bailout
 * or perturbation check.
 */
using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Barnsleym2: AbstractFractal
    {
        public Barnsleym2()
            : base()
        {
            _maxIterations = 100;
            _bailoutValue = 4.0;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Barnsleym2"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            Complex ci = z;
            Complex zOld = z;
            z = new Complex(0.0, 0.0);

            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;

                // The left side is the imaginary part of z*ci. At z = 0 it is 0, so the first step
                // always yields -ci.
                if (z.Re * ci.Im + ci.Re * z.Im >= 0.0)
                    z = (z - 1.0) * ci;
                else
                    z = (z + 1.0) * ci;

                zOld = z - zOld;
            }

            iteration--;
        }
        #endregion
    }
}
