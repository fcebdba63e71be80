/*
 * Iterates z = z0^(z0 - 1)*fn1(z) + c per pixel. Here c is the pixel, z0 is the pixel plus the
 * offset Z, and fn1 is a complex function looked up by type through GetFunction, sine by default.
 */
using System;
using System.Windows.Forms;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Marks_Mandel_Pwr: AbstractFractal
    {
        private FractalFunctionType _fn1Type;

        private FractalComplexFunction _fn1;

        private Complex _z = new Complex(0.0, 0.0);

        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
            // Setting Fn1Type also resolves _fn1, so the two stay in step. The constructor goes
            // through this setter, so _fn1 is set before any iteration.
            set
            {
                _fn1Type = value;
                _fn1 = GetFunction(_fn1Type);
            }
        }

        public Complex Z
        {
            get { return _z; }
            set { _z = value; }
        }

        public Marks_Mandel_Pwr()
            : base()
        {
            Fn1Type = FractalFunctionType.Sin;
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Marks_Mandel_Pwr"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im) + _z;

            // The power factor is taken once from the starting z and stays fixed through the loop,
            // while fn1(z) changes every step.
            Complex eZmOne = ComplexMath.Pow(z, z - 1.0);
            Complex c = new Complex(re, im);

            // Equals the first step's difference, z1 - z0, so the first perturbation check sees a
            // step.
            Complex zOld = eZmOne * _fn1(z) + c - z;
            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                z = eZmOne * _fn1(z) + c;
                zOld = z - zOld;
            }

            iteration -= 1U;
        }
        #endregion
    }
}
