using System;
using Exocortex.DSP;
using PelraRo;

namespace PriraFen.Fractals
{
  /// <summary>
  /// Julia-style set where each step applies fn1 while |z| is below FunctionShift and fn2
  /// otherwise, then adds C.
  /// </summary>
  [SerializableAttribute()]
  public class Julia_fn_and_fn1 : AbstractFractal
  {
    // Parameters that will be saved with fractal and may
    // be tweaked to produce variations.
    //
    private double _functionShift = 8.0;

    public double FunctionShift
    {
        get { return _functionShift; }
        set { _functionShift = value; }
    }

    private Complex _c = new Complex(0.0, 0.0);

    public Complex C
    {
        get { return _c; }
        set { _c = value; }
    }

    public Julia_fn_and_fn1()
    {
        // The bailout is larger than the Julia set's default, so the fn1/fn2 switch at |z| = 8 is
        // reached before escape.
        this._bailoutValue = 64;
        this.Fn1Type = FractalFunctionType.Sin;
        this.Fn2Type = FractalFunctionType.Sqr;
    }

    #region Function type declaration


    private FractalFunctionType _fn1Type;

    private FractalComplexFunction _fn1;

    public FractalFunctionType Fn1Type
    {
      get
      {
        return _fn1Type;
      }
      set
      {
        _fn1Type = value;
        // Setting the type also refreshes the cached function that the loop calls.
        _fn1 = GetFunction(_fn1Type);
      }
    }
    
    private FractalFunctionType _fn2Type;

    private FractalComplexFunction _fn2;

    public FractalFunctionType Fn2Type
    {
      get
      {
        return _fn2Type;
      }
      set
      {
        _fn2Type = value;
        _fn2 = GetFunction(_fn2Type);
      }
    }

    #endregion

    #region Get properties

    /// <summary>
    /// Get fractal short name
    /// </summary>
    public override String Name
    {
      get
      {
        return "Julia_fn_and_fn1";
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
      // This primes d with the size of the first step, so the first perturbation check tests a
      // real change rather than zero.
      Complex d = ((z.GetModulus() < _functionShift) ? _fn1.Invoke(z) : _fn2.Invoke(z)) + _c - z;

      // The loop allows up to _maxIterations + 1 steps. On falling through, iteration is
      // decremented back to _maxIterations, which marks an interior point.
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
        // With the defaults, |z| < 8 uses Sin and larger values use Sqr.
        z = ((z.GetModulus() < _functionShift) ? _fn1.Invoke(z) : _fn2.Invoke(z)) + _c;
        // d holds this step's change in z for the next perturbation check.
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
