using System;
using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
  /// <summary>
  /// Classic z*z + C Julia set. The pixel is the starting z, and C defaults to 0.27 + 0.6i.
  /// </summary>
  [SerializableAttribute()]
  class JuliaSet : AbstractFractal
  {
    // Parameters that will be saved with fractal and may
    // be tweaked to produce variations.
    // 
    private Complex _c = new Complex(0.27, 0.6);

    public Complex C
    {
        get { return _c; }
        set { _c = value; }
    }

    #region Get properties

    /// <summary>
    /// Get fractal short name
    /// </summary>
    public override String Name
    {
      get
      {
        return "Julia Set";
      }
    }
    #endregion // Get properties

    #region Fractal algorithm

    /// <summary>
    /// Calculate iteration
    /// </summary>
    /// <param name="re">Real</param>
    /// <param name="im">Imaginary</param>
    /// <param name="iteration">Iteration</param>
    /// <param name="z">Result complex value</param>
    protected override void FractalFunction(Double re, Double im, out UInt32 iteration, out Complex z)
    {
      // * X and Y is real and imaginary parts of pixel caption

      z = new Complex(re, im);
      // This primes d with the first step's change so the first perturbation check sees a real
      // step size.
      Complex d = z*z + C - z;

      // At most _maxIterations + 1 steps. A point that never exits ends with iteration equal to
      // _maxIterations.
      iteration = 0;
      do
      {
        //*  Check internal bailout criteria 
        if (CheckBailout(z))
          return;

        //*  Check perturbation criteria 
        if (CheckPerturbation(d))
          return;

        d = z;
        z = z * z + C;
        // d becomes this step's change in z.
        d = z - d;

        iteration++;
      }
      while (iteration <= _maxIterations);

      //* Interior 
      iteration--;
    }

    #endregion
  }
}
