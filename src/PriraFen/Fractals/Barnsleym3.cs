/*
 * Computes an escape-time count for one point. The point becomes the parameter c, and z starts at
 * zero. Each step squares z and subtracts one, adding c times the real part of z only while that
 * part is negative. The change d between steps is passed to the base class's perturbation check,
 * alongside its bailout check on z.
 */
using System;
using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
  [SerializableAttribute()]
  class Barnsleym3 : AbstractFractal
  {
    public Barnsleym3()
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
        return "Barnsleym3";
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
      Complex c = z;
      Complex d = z;
      // Starting from zero, the first step gives -1 and the second gives exactly -c, e.g. c =
      // 0.5+0.5i yields -0.5-0.5i.
      z = new Complex(0.0, 0.0);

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

        double ag, bg;

        if (z.Re >= 0.0)
        {
          ag = z.Re * z.Re - z.Im * z.Im - 1.0;
          bg = 2.0 * z.Re * z.Im;
        }
        else
        {
          ag = z.Re * z.Re - z.Im * z.Im - 1.0 + c.Re * z.Re;
          bg = 2.0 * z.Re * z.Im + c.Im * z.Re;
        }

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
