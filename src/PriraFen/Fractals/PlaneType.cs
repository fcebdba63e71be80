/*
 * Enumerates six planes, Mandelbrot through PlaneB, each with a Description text read through
 * EnumDescConverter.
 */
using System.ComponentModel;

namespace PriraFen.Fractals
{
  [TypeConverter(typeof(EnumDescConverter))]
  public enum PlaneType
  {
    [Description("Mandelbrot Plane")]
    Mandelbrot, [Description("Julia Plane")]
    Julia, [Description("Real Plane")]
    Real, [Description("Imaginary Plane")]
    Imaginary, [Description("Plane A")]
    PlaneA, [Description("Plane B")]
    PlaneB
  }
}
