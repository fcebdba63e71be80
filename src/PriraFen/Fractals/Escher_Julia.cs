/*
 * Computes an escape-time count for one point of the Julia map z → z² + C. Escape is judged not on
 * z but on h = (15z)² + C, a value 225 times larger in its z² term, so points leave sooner than
 * with plain z.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// Octagonal symmetry,constant range from 0.2 to 0.6 with imaginary part is 0.6, escher tlle.
    /// </summary>
	[Serializable]
    internal class Escher_Julia : AbstractFractal
	{
        #region Eigenschaften
		/// <summary>
		/// Kostante
		/// </summary>
		public Complex C
		{
            get { return _c; }
            set { _c = value; }
		}

        private Complex _c = new Complex(0.27, 0.6);
        #endregion

        public Escher_Julia()
		{
		}

        #region Methoden
        public override string Name
        {
            get 
            {
                return "Escher_Julia";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
		{
			z = new Complex(re, im);

			// h is built before the loop so the start point itself can escape at iteration 0; for
			// example z = 0.1 gives (1.5)² = 2.25, plus C.
			Complex h = z * 15 * (z * 15) + C;
			iteration = 0;

			while (iteration <= _maxIterations)
			{
				//%bailout algorithm 1
				if (CheckBailout(h))
					return;

                z = z * z + C;

				h = z * 15 * (z * 15) + C;

				iteration++;
			}
			// A point that never escapes leaves the loop at one past _maxIterations, for example
			// 101 for a maximum of 100; the decrement reports it as 100.
			iteration--;
		} 
        #endregion
    }
}
