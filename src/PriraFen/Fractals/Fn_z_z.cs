/*
 * Iterates z → fn(z²) from each point until CheckBailout reports true, where fn is a complex
 * function picked through Fn1Type. The defaults are sine and a bailout value of 4.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// fn(z²)
    /// </summary>
    [Serializable]
    public class Fn_z_z : AbstractFractal
    {
        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;

        public Fn_z_z()
        {
            //Bailout recommendation is 4.
            _bailoutValue = 4;
            // Assigning through the property also fills _fn1, which FractalFunction calls without
            // a check.
            Fn1Type = FractalFunctionType.Sin;
        }

        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
            set
            {
                _fn1Type = value;
                // Changing the type swaps in the matching delegate, so _fn1 always follows
                // Fn1Type.
                _fn1 = GetFunction(_fn1Type);
            }
        }

        public override string Name
        {
            get
            {
                return "Fn_z_z";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);
            iteration = 0;

            while (iteration <= _maxIterations)
            {
                //%bailout algorithm 1
                if (CheckBailout(z))
                    return;

                z = _fn1.Invoke(z * z);

                iteration++;
            }
            // A non-escaping point exits at _maxIterations + 1, and this brings it back to
            // _maxIterations.
            iteration--;
        }
    }
}
