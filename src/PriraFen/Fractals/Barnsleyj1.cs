/*
 * Counts, for one pixel, the steps of the Barnsley Julia map z = C*(z - sign(Re z)) until a
 * bailout or perturbation check stops it. The start value is the pixel itself.
 */
using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Barnsleyj1: AbstractFractal
    {
        private Complex _c = new Complex(0.6, 1.1);

        public Complex C
        {
            get { return _c; }
            set { _c = value; }
        }

        public Barnsleyj1()
            : base()
        {
            _maxIterations = 50;
            _bailoutValue = 2.0;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Barnsleyj1"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            Complex zOld = z;
            
            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                z = _c * (z - Math.Sign(z.Re));
                // zOld now holds the step just taken (new z minus previous z), and the next
                // CheckPerturbation call receives it.
                zOld = z - zOld;
            }

            // If nothing stops the run, the loop ends at _maxIterations + 1. This step brings it
            // back to the limit, which is 50 by default.
            iteration--;
        }
        #endregion
    }
}
