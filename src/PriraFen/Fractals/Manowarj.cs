using System;
using PelraRo;
using Exocortex.DSP;
namespace PriraFen.Fractals
{
    /// <summary>
    /// 2-order, like master, but with real part of c can deform shape and the coloring is like Multibrot
    /// </summary>
    [Serializable]
    internal class Manowarj : AbstractFractal
    {
        #region Eigenschaften
        /// <summary>
        /// range (0 to 0.5)
        /// </summary>
        public Complex C
        {
            get { return _c; }
            set { _c = value; }
        }

        private Complex _c = new Complex(0.0, 0.0);

        #endregion

        public Manowarj()
        {
        }

        #region Methoden

        public override string Name
        {
            get
            {
                return "Manowarj";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            z = new Complex(re, im);

            Complex zz = z;
            // Seeds h with the first step difference; zz equals z here, so this is z² + 2z + c −
            // z.
            Complex h = z * z + zz + _c - z;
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

                // zz holds the previous z, so the step adds the preceding value rather than a
                // fixed constant.
                z = z * z + zz + _c;
                // h still holds the z before this step: the previous value for the next step.
                zz = h;
                h = z - h;
                iteration++;
            }
            // Undoes the last increment when the iteration limit is reached.
            iteration--;
        } 
        #endregion


      
    }
}
