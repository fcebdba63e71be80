/*
 * Iterates z → fn(z)·fn(z), that is the square of a selectable function with sine as the default,
 * starting at the pixel. The loop stops when CheckBailout reports true on z or CheckPerturbation
 * reports true on h, the change the last step made. The bailout value defaults to 64.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// sqr(fn(z))
    /// </summary>
	[Serializable]
    internal class sqr_fn : AbstractFractal
	{
        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;

        public FractalFunctionType Fn1Type
        {
            get { return _fn1Type; }
            set
            {
                _fn1Type = value;
                _fn1 = GetFunction(_fn1Type);
            }
        }

		public sqr_fn()
		{
            //Bailout recommendation is 64.
            _bailoutValue = 64;
            // Assigning through the property also fills _fn1, which the loop calls without a
            // check.
            Fn1Type = FractalFunctionType.Sin;
		}

        public override string Name
        {
            get 
            {
                return "sqr (fn)";
            }
        }

		protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);

			// h is preset to the first step's change, so the perturbation test already applies at
			// iteration 0.
			Complex h = _fn1.Invoke(z) * _fn1.Invoke(z) - z;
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
                // fn is invoked twice per step rather than once and then squared, so the map costs
                // two function evaluations per iteration.
                z = _fn1.Invoke(z) * _fn1.Invoke(z);
				h = z - h;

				iteration++;
			}
			// A non-escaping point exits at _maxIterations + 1, and this reports _maxIterations.
			iteration--;
		}
	}
}
