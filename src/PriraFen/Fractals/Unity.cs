using System;
using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
  /// <summary>
  /// Unity fractal. The pixel is the starting z; with one = |z|², y becomes (2 - one) * x and
  /// then x becomes (2 - one) * y, the new y.
  /// </summary>
  [SerializableAttribute()]
  class Unity : AbstractFractal
  {
    public Unity()
    {
        this._maxIterations = 100;
        this._bailoutValue = 4;
    }

    #region Get properties

    /// <summary>
    /// Get fractal short name
    /// </summary>
    public override String Name
    {
      get
      {
        return "Unity";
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
      z = new Complex(re, im);
      // d starts as the pixel so the first perturbation check does not see zero.
      Complex d = z;

      iteration = 0;
      
      while (iteration <= _maxIterations)
      {
        //*  Check internal bailout criteria 
        if (CheckBailout(z))
          return;
        
        //*  Check perturbation criteria 
        if (CheckPerturbation(d))
          return;

        d = z;

        double one, ag, bg;

        one = z.Re * z.Re + z.Im * z.Im;
        bg = (2.0 - one) * z.Re;
        ag = (2.0 - one) * bg;

        z = new Complex(ag, bg);

        d = z - d;

        iteration++;
      }

      //* Interior 
      iteration--;
    }

    #endregion
  }
}
