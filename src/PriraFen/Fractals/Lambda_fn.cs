/*
 * Runs the escape-time loop for z → λ·fn(z), starting z at the pixel, using the lambda property as
 * λ and taking fn from Fn1Type (sine by default). Each pass first asks CheckBailout about z and
 * CheckPerturbation about h, the change made by the previous step. It returns the count at the
 * first test that reports true.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// Lambda-Fraktal mit der Funktion lambda*fn(z)
    /// </summary>
    [Serializable]
    public class Lambda_fn : AbstractFractal
    {
        #region Eigenschaften
        public double FunctionShift
        {
            get { return _functionShift; }
            set { _functionShift = value; }
        }

        public Complex lambda
        {
            get { return _lambda; }
            set { _lambda = value; }
        }

        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
            set
            {
                _fn1Type = value;
                _fn1 = GetFunction(_fn1Type);
            }
        }

        private double _functionShift = 1;
        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;
        private Complex _lambda = new Complex(1, 0.4);
        #endregion

        public Lambda_fn()
        {
            //Bailout recommendation is 64.
            _bailoutValue = 64;
            // Assigning through the property also fills _fn1, which FractalFunction invokes
            // unguarded.
            Fn1Type = FractalFunctionType.Sin;
        }
        #region Methods
        public override string Name
        {
            get 
            {
                return "Lambda_fn";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);

            // h starts as the size of the first step, λ·fn(z) − z, so a start point that is nearly
            // fixed can stop at iteration 0.
            Complex h = _lambda * _fn1.Invoke(z) - z;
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

                // The pixel enters only as the start value; λ stays the same for every pixel,
                // which makes this a Julia-style map.
                z = _lambda * _fn1.Invoke(z);

                // Stores the step difference that the next CheckPerturbation call inspects.
                h = z - h;

                iteration++;
            }
            // For a maximum of 50, a non-escaping point exits at 51 and is reported as 50.
            iteration--;
        }

        #endregion
    }


}
