/*
 * Julia-type logistic map z = lambda*z*(1 - z), started at the pixel, with lambda a tunable
 * complex parameter. The constructor sets no limits, so the base class's iteration and bailout
 * values apply.
 */
using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    [Serializable]
    class Lambda: AbstractFractal
    {
        private Complex _lambda = new Complex(0.85, 0.6);

        public Complex lambda
        {
            get { return _lambda; }
            set { _lambda = value; }
        }

        public Lambda()
            : base()
        {
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Lambda"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            // Seeds zOld with the first step's difference, so the first perturbation check sees a
            // step just as later ones do. For z = 0.5 and the default lambda this is (0.2125,
            // 0.15) - 0.5 = (-0.2875, 0.15).
            Complex zOld = _lambda * z * (1.0 - z) - z;

            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                z = _lambda * z * (1.0 - z);
                zOld = z - zOld;
            }

            iteration = iteration - 1U;
        }
        #endregion
    }
}
