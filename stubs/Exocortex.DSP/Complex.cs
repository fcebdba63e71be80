// Stand-in for the complex number type of the Exocortex.DSP library, which no package registry
// serves: only the members the fractals call, the maths handed on to System.Numerics.Complex.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Exocortex.DSP
{
    [Serializable]
    [TypeConverter(typeof(ComplexConverter))]
    public struct Complex
    {
        public double Re;
        public double Im;

        public Complex(double real, double imaginary)
        {
            Re = real;
            Im = imaginary;
        }

        internal Complex(System.Numerics.Complex c) : this(c.Real, c.Imaginary)
        {
        }

        internal System.Numerics.Complex ToNumerics()
        {
            return new System.Numerics.Complex(Re, Im);
        }

        public double GetModulus()
        {
            return Math.Sqrt(GetModulusSquared());
        }

        public double GetModulusSquared()
        {
            return Re*Re + Im*Im;
        }

        public Complex Pow(double exponent)
        {
            return new Complex(System.Numerics.Complex.Pow(ToNumerics(), exponent));
        }

        public static bool operator ==(Complex a, Complex b)
        {
            return a.Re == b.Re && a.Im == b.Im;
        }

        public static bool operator !=(Complex a, Complex b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o is Complex && this == (Complex) o;
        }

        public override int GetHashCode()
        {
            return Re.GetHashCode() ^ Im.GetHashCode();
        }

        public static Complex operator +(Complex a, Complex b)
        {
            return new Complex(a.Re + b.Re, a.Im + b.Im);
        }

        public static Complex operator -(Complex a, Complex b)
        {
            return new Complex(a.Re - b.Re, a.Im - b.Im);
        }

        public static Complex operator *(Complex a, Complex b)
        {
            return new Complex(a.Re*b.Re - a.Im*b.Im, a.Re*b.Im + a.Im*b.Re);
        }

        // A zero divisor gives infinities or NaN, never an exception.
        public static Complex operator /(Complex a, Complex b)
        {
            return new Complex(a.ToNumerics()/b.ToNumerics());
        }

        public static Complex operator +(Complex a, double f)
        {
            return new Complex(a.Re + f, a.Im);
        }

        public static Complex operator -(Complex a, double f)
        {
            return new Complex(a.Re - f, a.Im);
        }

        public static Complex operator *(Complex a, double f)
        {
            return new Complex(a.Re*f, a.Im*f);
        }

        public static Complex operator /(Complex a, double f)
        {
            return new Complex(a.Re/f, a.Im/f);
        }

        public static Complex operator -(double f, Complex a)
        {
            return new Complex(f - a.Re, -a.Im);
        }

        public static Complex operator *(double f, Complex a)
        {
            return new Complex(f*a.Re, f*a.Im);
        }
    }

    /// <summary>
    /// Shows a complex value in the property grid as "re; im" and reads it back from that text.
    /// </summary>
    public class ComplexConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            string[] parts = text.Split(';');
            if (parts.Length != 2)
                throw new FormatException("Expected \"re; im\"");
            return new Complex(double.Parse(parts[0], culture), double.Parse(parts[1], culture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Complex)
            {
                Complex c = (Complex) value;
                return c.Re.ToString(culture) + "; " + c.Im.ToString(culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
