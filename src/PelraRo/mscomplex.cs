/*
 * Declares the options a fractal renderer offers: render mode, bailout test and one of eight
 * applied functions. It also declares two function shapes. Each enum carries a TypeConverter
 * attribute naming EnumDescConverter and a Description text for every value.
 */
using System.ComponentModel;
using PriraFen;
using Exocortex.DSP;

namespace PelraRo
{
  [TypeConverter(typeof(EnumDescConverter))]
  public enum RenderMode
  {
    [Description("Depth Rendermode")]
    Depth,
    [Description("Function proportional Rendermode")]
    FunctionProportional,
    [Description("Function Rendermode")]
    FunctionUnproportional
  }

  [TypeConverter(typeof(EnumDescConverter))]
  public enum BailoutTestType
  {
    [Description("Modulus")]
    Modulus,
    [Description("Real")]
    Real,
    [Description("Imaginary")]
    Imaginary
  }
  [TypeConverter(typeof(EnumDescConverter))]
  public enum FractalFunctionType
  {
    [Description("Sin")]
    Sin,
    [Description("Cos")]
    Cos,
    [Description("Sqr")]
    Sqr,
    [Description("Tan")]
    Tan,
    [Description("Log")]
    Log,
    [Description("Sinh")]
    Sinh,
    [Description("Sqrt")]
    Sqrt,
    [Description("Exp")]
    Exp
  }

  /// <summary>
  /// Complex here is the Exocortex.DSP type imported above, so a matching function maps one such
  /// value to another.
  /// </summary>
  public delegate Complex FractalComplexFunction(Complex arg);
  public delegate double FractalRealFunction(double arg);
}
