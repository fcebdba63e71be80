/*
 * Computes the escape count for z → c·fn(z), where c is the pixel and the orbit starts at the
 * pixel shifted by Z. fn comes from Fn1Type and is sine by default. The loop returns when
 * CheckBailout reports true on z or CheckPerturbation reports true on the last step's change h.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// c*fn(z)
    /// </summary>
    [Serializable]
    public class Mandel_fn : AbstractFractal
    {
        #region Eigenschaften
        /// <summary>
        /// Function for c*fn(z)
        /// </summary>
        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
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

        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;
        private Complex _z = new Complex(0, 0);
        #endregion

        /// <summary>
        /// fractal consturcotr
        /// </summary>
        public Mandel_fn()
        {
            //Bailout recommendation is 64.
            _bailoutValue = 64;
            // Assigning through the property fills _fn1, which FractalFunction calls directly.
            Fn1Type = FractalFunctionType.Sin;
        }

        #region Methoden
        public override string Name
        {
            get 
            {
                return "Mandel_fn";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            // With the default Z = 0 the orbit starts at c itself; a nonzero Z moves only the
            // start point, while c stays the pixel.
            z = new Complex(re, im) + _z;

            Complex c = new Complex(re, im);

            // h is preset to the first step's change, so the perturbation test applies at
            // iteration 0.
            Complex h = c * _fn1.Invoke(z) - z;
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

                // c multiplies fn(z) rather than being added, so a pixel at c = 0 sends z to 0
                // after one step.
                z = c * _fn1.Invoke(z);

                // Keeps z_new − z_old for the next perturbation test.
                h = z - h;

                iteration++;
            }
            // A point that never escapes ends at _maxIterations + 1, and this reports
            // _maxIterations.
            iteration--;
        } 
        #endregion
    }
}
