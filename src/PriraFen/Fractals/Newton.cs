/*
 * Newton's method for z³ = 1: each pixel is the start point, and z becomes (2z³ + 1) / (3z²). The
 * perturbation setting is 1e-10 and the bailout is 1000000.
 */
using System;

using PelraRo;

using Exocortex.DSP;

namespace PriraFen.Fractals
{
	[Serializable]
	public class Newton: AbstractFractal
	{
		public Newton()
		{
			base._minPerturbationComplex = new Complex(0.0000000001,0);
			base._bailoutValue = 1000000;
		}

		public override string Name
		{
			get { return "Newton"; }
		}

		protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);
			Complex zold, zpert = (2*z*z*z+1)/(3*z*z)-z;

			for(iteration=0;iteration <= base._maxIterations;iteration++)
			{
				if(this.CheckBailout(z) || this.CheckPerturbation(zpert)) { return; }

				zold = z;

				z = (2*z*z*z+1)/(3*z*z);
				
				zpert = (z-zold);
			}

			// A loop that runs out reports exactly maxIterations.
			iteration = base._maxIterations;
		}
	}
}
