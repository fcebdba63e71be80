/*
 * Runs the same per-pixel loop as the first Julia variant, but picks the shift by the sign of
 * Im(z*C). When that sign is zero or positive, z moves by -1; otherwise it moves by +1. The result
 * is then scaled by C.
 */
using System;

using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
    [Serializable]
    class Barnsleyj2: AbstractFractal
    {
        private Complex _c = new Complex(0.6, 1.1);
        
        public Complex C
        {
            get { return _c; }
            set { _c = value; }
        }

        public Barnsleyj2()
            : base()
        {
            _maxIterations = 50;
            _bailoutValue = 4.0;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Barnsleyj2"; }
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
                // z.Re*_c.Im + _c.Re*z.Im is the imaginary part of z*C, computed directly. For z =
                // 1 and C = (0.6, 1.1) it is 1.1, so the first branch runs and gives (1 - 1)*C =
                // 0.
                z = (z.Re * _c.Im + _c.Re * z.Im >= 0.0) ? (z - 1.0) * _c : z = (z + 1.0) * _c;
                zOld = z - zOld;
            }

            iteration--;
        }
        #endregion
    }
}
