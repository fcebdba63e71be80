/*
 * Mandelbrot-type iteration z = z*z*(c^Exp - 1) + c, where c is the pixel and z starts at zero.
 * The exponent Exp is a tunable complex value that defaults to 1.
 */
using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Cmplx_Marks_Mand : AbstractFractal
    {
        private Complex _exp = new Complex(1.0, 0.0);

        public Complex Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        public Cmplx_Marks_Mand()
            : base()
        {
            _maxIterations = 100;
            _bailoutValue = 4.0;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Cmplx_Marks_Mand"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(0.0, 0.0);

            Complex c = new Complex(re, im);
            // With z = 0 this reduces to c, which is also the first step's difference, so the
            // first perturbation check sees the same kind of value as later ones.
            Complex zOld = z * z * ( ComplexMath.Pow(c, _exp) - 1.0 ) + c - z;

            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                // The factor is rebuilt every step although it depends only on c. With Exp = 1 and
                // c = 0.5 it is about -0.5, giving z of about 0.5 and then 0.375.
                z = (z * z) * (ComplexMath.Pow(c, _exp) - 1.0) + c;
                zOld = z - zOld;
            }

            iteration -= 1U;
        }
        #endregion
    }
}
