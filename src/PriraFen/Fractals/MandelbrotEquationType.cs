/*
 * Lists eleven iteration formulas, TypeA through TypeK. Each value's Description spells out its
 * formula in Z, C and exponents A1 to A3. TypeD to TypeF add C without an exponent, and TypeG and
 * TypeJ multiply by a C term instead of adding it.
 */
using System.ComponentModel;

namespace PriraFen.Fractals
{
  [TypeConverter(typeof(EnumDescConverter))]
  public enum MandelbrotEquationType
  {
    [Description("Z = Z^A1 + C^A2")]
    TypeA,
    [Description("Z = Z^A1 - C^A2")]
    TypeB,
    [Description("Z = Z^A1 + Z^A2 + C^A3")]
    TypeC,
    [Description("Z = Z^A1 + Z^A2 + Z^A3 + C")]
    TypeD,
    [Description("Z = Z^A1 + Z^A2 + Z^A3 + Z + C")]
    TypeE,
    [Description("Z = Z^A1 + Z^A2 + Z^A3 + Z^2 + Z + C")]
    TypeF,
    [Description("Z = C^A1 * Z^A2 * (1 - Z^A3)")]
    TypeG,
    [Description("Z = (Z^A1 + Z^A2) + C^A3")]
    TypeH,
    [Description("Z = (Z^A1 - Z^A2) + C^A3")]
    TypeI,
    [Description("Z = (Z^A1 - Z^A2) * C^A3")]
    TypeJ,
    [Description("Z = (Z^A1 * C^A2) + C^A3")]
    TypeK
  }
}
