/*
 * Julia-style fractal: the pixel gives the starting z and C is fixed. Each step sets z to (C^Exp -
 * 1)·z² + C until the inherited bailout or perturbation check stops it. Defaults are C = 0.3+0.6i,
 * Exp = 1 and 100 iterations.
 */
using System;

using PelraRo;

using Exocortex.DSP;

namespace PriraFen.Fractals
{
	[Serializable]
	internal class Cmplx_Marks_Jul: AbstractFractal
	{
		private Complex _c = new Complex(0.3,0.6);
		private Complex _exp = new Complex(1,0);

		public Complex C
		{
			get { return this._c; }
			set { this._c = value; }
		}

		public Complex Exp
		{
			get { return this._exp; }
			set { this._exp = value; }
		}

		public Cmplx_Marks_Jul()
		{
			base._maxIterations = 100;
			base._bailoutValue = 4;
		}

		public override string Name
		{
			get { return "Cmplx_Marks_Jul"; }
		}

		protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);
			Complex zold, zpert = (((ComplexMath.Pow(this._c,this._exp))-1)*z*z)+this._c-z;

			for(iteration=0;iteration <= base._maxIterations;iteration++)
			{
				if(this.CheckBailout(z) || this.CheckPerturbation(zpert)) { return; }

				zold = z;

				z = (ComplexMath.Pow(this._c,this._exp)-1)*(z*z)+this._c;
				
				zpert = (z-zold);
			}

			// A loop that runs out ends at maxIterations + 1, and this brings it back to
			// maxIterations.
			iteration--;
		}
	}
}
