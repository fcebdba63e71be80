/*
 * Runs an escape-time loop where the pixel is the constant c and z starts at Z, not at the pixel.
 * Each step applies fn1 when |z| is below FunctionShift and fn2 otherwise, then adds c. The loop
 * returns at the first pass where CheckBailout reports true on z or CheckPerturbation reports true
 * on h, the previous step's change. With the defaults FunctionShift = 0.1 and Z = 0, the first
 * step uses fn1, since |0| < 0.1.
 */
using System;
using PelraRo;
using Exocortex.DSP;

namespace PriraFen.Fractals
{
    /// <summary>
    /// Mandelbrot mit 2 Funktionen.
    /// Die Funktion, die angewandt wird, hängt vom Wert des z ab.
    /// Wird der LambdaShaft erreicht (FunctionWert), wird Fn2 angewandt.
    /// </summary>
    [Serializable]
    public class Mandel_fn_fn1 : AbstractFractal
    {
        #region Properties
        /// <summary>
        /// kritischer Wert
        /// </summary>
        public double FunctionShift
        {
            get { return _functionShift; }
            set { _functionShift = value; }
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
        public FractalFunctionType Fn2Type
        {
            get { return _fn2Type; }
            set
            {
                _fn2Type = value;
                _fn2 = GetFunction(_fn2Type);
            }
        }
        public Complex Z
        {
            get { return _z; }
            set { _z = value; }
        }

        private double _functionShift = 0.1;
        private FractalFunctionType _fn1Type;
        private FractalComplexFunction _fn1;
        private FractalFunctionType _fn2Type;
        private FractalComplexFunction _fn2;
        private Complex _z = new Complex(0, 0);
        #endregion

        public Mandel_fn_fn1()
        {
            //Bailout recommendation is 64.
            _bailoutValue = 64;
            Fn1Type = FractalFunctionType.Sin;
            // Both functions default to sine, so the modulus switch has no visible effect until
            // one of them is changed.
            Fn2Type = FractalFunctionType.Sin;
        }
        #region Methods
        public override string Name
        {
            get
            {
                return "Mandel_fn_fn1";
            }
        }

        protected override void FractalFunction(double re, double im, out uint iteration, out Complex z)
        {
            // Every pixel starts from the same Z; only c differs, as in a Mandelbrot-style map.
            z = _z;

            Complex c = new Complex(re, im);

            // h is the first step's change, with the same branch choice as in the loop, so the
            // perturbation test works at iteration 0.
            Complex h = ((z.GetModulus() < _functionShift)
                          ? _fn1.Invoke(z) + c
                          : _fn2.Invoke(z) + c) - z;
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

                // The branch is chosen again on each step from the current |z|; for example, with
                // FunctionShift 0.1, |z| = 0.05 uses fn1 and |z| = 0.5 uses fn2. A modulus exactly
                // equal to the shift goes to fn2.
                z = (z.GetModulus() < _functionShift)
                    ? _fn1.Invoke(z) + c
                    : _fn2.Invoke(z) + c;

                // Stores z_new − z_old for the next CheckPerturbation call.
                h = z - h;

                iteration++;
            }
            // A non-escaping point exits at _maxIterations + 1 and is reported as _maxIterations.
            iteration--;
        } 
        #endregion
    }
}
