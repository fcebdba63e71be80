/*
 * Iterates z → z² − a·conj(z), where a = 1 + i·A. Each pass stops when CheckBailout reports true
 * on z or CheckPerturbation reports true on h, the change made by the previous step.
 */
using System;
using PelraRo;
using Exocortex.DSP;
namespace PriraFen.Fractals
{
    /// <summary>
    /// z²-a*conj(z)
    /// </summary>
	[Serializable]
    internal class Forthy_Basin : AbstractFractal
	{
		#region Eigenschaften
		/// <summary>
		/// range from 0 to 2^2
		/// </summary>
		public double A
		{
            get { return _a; }
            set { _a = value; }
		}

		private double _a = 1.028713768218725;

		#endregion

        public Forthy_Basin()
        {
            //Bailout recommendation is 7.
            _bailoutValue = 7;
        }

        #region Methoden

        public override string Name
        {
            get 
            {
                return "Forthy-Basin";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);

            // A only sets the imaginary part of a, and the real part stays 1; the default gives
            // about 1 + 1.0287i.
            Complex a = new Complex(1, _a);

			// h starts as the first step's change, f(z) − z, so the perturbation test already
			// applies at iteration 0.
			Complex h = z * z - a * FractalFunctions.Conj(z) - z;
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

				z = z * z - a * FractalFunctions.Conj(z);
				// h becomes z_new − z_old, which is what CheckPerturbation inspects on the next
				// pass.
				h = z - h;

				iteration++;
			}
			iteration--;
		} 
        #endregion
    }
}
