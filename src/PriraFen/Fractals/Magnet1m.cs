/*
 * Magnet fractal: the pixel is c and z starts at the Z property (default 0). Each step sets z to
 * ((z² + c - 1) / (2z + c - 2))² until the inherited bailout (set to 100) or perturbation check
 * stops it.
 */
using System;

using PelraRo;

using Exocortex.DSP;

namespace PriraFen.Fractals
{
	[Serializable]
	internal class Magnet1m: AbstractFractal
	{
		private Complex _z = new Complex(0,0);

		public Complex Z
		{
			get { return this._z; }
			set { this._z = value; }
		}

		public Magnet1m()
		{
			base._bailoutValue = 100;
		}

		public override string Name
		{
			get { return "Magnet1m"; }
		}

		protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			Complex c = new Complex(re, im);
			z = this._z;
			
			Complex zpert;

		    // zpert is preset to the first step's change so the first check already has a value.
		    zpert = (z * z + (c - 1)) / (2 * z + (c - 2))*((z * z + (c - 1)) / (2 * z + (c - 2))) - z;

			for(iteration=0;iteration <= base._maxIterations;iteration++)
			{
				if(this.CheckBailout(z) || this.CheckPerturbation(zpert)) { return; }

				Complex zold = z;

				z = (z * z + (c - 1)) / (2 * z + (c - 2))*((z * z + (c - 1)) / (2 * z + (c - 2)));
				
				zpert = (z-zold);
				
			}
			
			iteration--;
		}
	}
}
