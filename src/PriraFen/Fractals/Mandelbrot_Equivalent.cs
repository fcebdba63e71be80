using System;

using Exocortex.DSP;
using PelraRo;


namespace PriraFen.Fractals
{
    /// <summary>
    /// Mandelbrot equivalent of the Lambda fractal: z = c * z * (1 - z), with the pixel as c and
    /// z starting at Z, the critical point 0.5.
    /// </summary>
    [Serializable]
    class Mandelbrot_Equivalent: AbstractFractal
    {
        private Complex _z = new Complex(0.5, 0.0);

        public Complex Z
        {
            get { return _z; }
            set { _z = value; }
        }

        public Mandelbrot_Equivalent()
            : base()
        {
        }

        #region AbstractFractal Members
        public override string Name
        {
            get { return "Mandelbrot_Equivalent"; }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            Complex c = new Complex(re, im);
            z = _z;
            // Starts zOld as the size of the first step, so the perturbation test does not fire on
            // a zero difference at once.
            Complex zOld = c * z * (1.0 - z) - z;

            for (iteration = 0; iteration <= _maxIterations; iteration++)
            {
                if (CheckBailout(z) || CheckPerturbation(zOld))
                    return;

                zOld = z;
                z = c * z * (1.0 - z);
                zOld = z - zOld;
            }

            // A run with no bailout exits the loop at _maxIterations + 1; this brings it back to
            // _maxIterations.
            iteration = iteration - 1U;
        }
        #endregion
    }
}
