/*
 * Counts iterations of the Julia map z → z⁴ + C for each starting point. It returns early when
 * CheckBailout reports true on z or CheckPerturbation reports true on h, the difference between
 * successive z values.
 */
using System;
using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
    /// <summary>
    /// Julia set for z^4 + c
    /// </summary>
	[Serializable]
    internal class FourthPowerJuliaSet : AbstractFractal
	{
        #region Eigenschaften
		/// <summary>
		/// manager constant range from 0.2 to 0.6,c = (0.6,0.55)
		/// </summary>
		public Complex C
		{
            get { return _c; }
            set { _c = value; }
		}

        private Complex _c = new Complex(0.6, 0.55);

        #endregion

		public FourthPowerJuliaSet()
		{
		}

        #region Methoden

        public override string Name
        {
            get 
            {
                return "Fourth Power Julia Set";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);

			// h is preset to the change the first step would make, so a start point already near a
			// fixed point can stop at iteration 0.
			Complex h = z * z * z * z + C - z;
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

				z = z * z * z * z + C;
                // Keeps the step difference for the next perturbation test; h held the old z only
                // for this subtraction.
                h = z - h;
				iteration++;
			}
			// Without escape the loop ends at _maxIterations + 1, and this reports _maxIterations.
			iteration--;
		} 
        #endregion
	}
}
