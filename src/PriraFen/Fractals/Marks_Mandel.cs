/*
 * Mandelbrot-style fractal: the pixel is c, and z starts at c plus the Z offset (default 0). Each
 * step sets z to (c^Exponent - 1)·z² + c until the inherited bailout or perturbation check stops
 * it. Exponent defaults to 1.
 */
using System;

using PelraRo;

using Exocortex.DSP;

namespace PriraFen.Fractals
{
	[Serializable]
	internal class Marks_Mandel: AbstractFractal
	{
		private Complex _z = new Complex(0,0);

		public Complex Z
		{
			get { return this._z; }
			set { this._z = value; }
		}

		private double _exponent = 1;

		public double Exponent
		{
			get { return this._exponent; }
			set { this._exponent = value; }
		}
		public Marks_Mandel()
		{

		}

		public override string Name
		{
			get { return "Marks_Mandel"; }
		}

		protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im)+this._z;
			Complex c = new Complex(re,im);
			Complex zold, zpert = ((c.Pow(this._exponent))-1)*(z*z)+c-z;

			for(iteration=0;iteration <= base._maxIterations;iteration++)
			{
				if(this.CheckBailout(z) || this.CheckPerturbation(zpert)) { return; }

				zold = z;

				z = ((c.Pow(this._exponent))-1)*(z*z)+c;
				
				zpert = (z-zold);
			}

			// Undoes the extra increment left when the loop runs out.
			iteration--;
		}
	}
}
