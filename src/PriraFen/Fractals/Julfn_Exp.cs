/*
 * Iterates z → fn(z) + eᶻ + C from each point, with fn chosen through Fn1Type and defaulting to
 * sine. Each pass returns as soon as CheckBailout reports true on z or CheckPerturbation reports
 * true on h, the change the last step made. If neither reports true, the count is clamped to
 * _maxIterations.
 */
using System;
using PelraRo;
using Exocortex.DSP;
namespace PriraFen.Fractals
{
    /// <summary>
    /// cn + f(z) + exp(z)
    /// </summary>
    [Serializable]
    internal class Julfn_Exp : AbstractFractal
    {
        #region Eigenschaften
        /// <summary>
        /// range from -2 to 2
        /// </summary>
        public Complex C
        {
            get { return _c; }
            set { _c = value; }
        }

        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
            set
            {
                _fn1Type = value;
                // Changing the type refreshes the delegate right away, so _fn1 and Fn1Type stay
                // paired.
                _fn1 = GetFunction(_fn1Type);
            }
        }

        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;

        private Complex _c = new Complex(0.270, 0.600);
        #endregion

        public Julfn_Exp()
        {
            // Going through the property sets _fn1 as well as the type, which FractalFunction
            // needs before its first call.
            Fn1Type = FractalFunctionType.Sin;
        }

        #region Methoden

        public override string Name
        {
            get
            {
                return "Julfn-Exp";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);

            // eᶻ is computed as Pow(e, z); h starts as the first step minus z, so the perturbation
            // test works at iteration 0.
            Complex h = _fn1.Invoke(z) + ComplexMath.Pow(new Complex(Math.E, 0), z) + _c - z;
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

                z = _fn1.Invoke(z) + ComplexMath.Pow(new Complex(Math.E, 0), z) + _c;
                // h is now z_new − z_old, the quantity CheckPerturbation tests on the next pass.
                h = z - h;
                iteration++;
            }
            // A point that never escapes leaves the loop at _maxIterations + 1, so this reports
            // exactly _maxIterations.
            iteration--;
        } 
        #endregion


       
    }
}
