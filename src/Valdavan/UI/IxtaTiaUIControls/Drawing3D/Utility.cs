/*
 * Static helpers for the 3D drawing code: clamping, squaring, the distance between points, placing
 * an angle on an ellipse inside a rectangle, and converting between radians and whole degrees.
 */
using System;

using System.Drawing;

namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D
{
    internal abstract class Utility
    {
        public const float PI = 3.1415927f;
        
        // Minimum-Maximum-Funktionen:
        public static float MinMax(float value, float minimum, float maximum)
        {
            // Takes the lower of value and maximum, then the higher of that and minimum. So when
            // minimum exceeds maximum, minimum wins: MinMax(5, 10, 2) gives Min(2, 5) = 2, then
            // Max(10, 2) = 10.
            return Math.Max(minimum, Math.Min(maximum, value));
        }
        public static int MinMax(int value, int minimum, int maximum)
        {
            return Math.Max(minimum, Math.Min(maximum, value));
        }

        public static void MinMax(ref float value, float minimum, float maximum)
        {
            value = Math.Max(minimum, Math.Min(maximum, value));
        }
        public static void MinMax(ref int value, int minimum, int maximum)
        {
            value = Math.Max(minimum, Math.Min(maximum, value));
        }

        /// <summary>
        /// Returns the square number of a value.
        /// </summary>
        public static float Square(float value)
        {
            return value * value;
        }

        /// <summary>
        /// Calculates the distance of two points.
        /// </summary>
        public static float Distance(PointF mid, PointF pt)
        {
            return (float)Math.Sqrt(Utility.Square(mid.X - pt.X) + Utility.Square(mid.Y - pt.Y));
        }

        /// <summary>
        /// Calculates a point using polar coordinates
        /// </summary>
        /// <param name="angle">angle</param>
        /// <param name="bounds">rect taking the clipping point</param>
        /// <returns></returns>
        public static PointF PolarToCartesian(float angle, RectangleF bounds)
        {
            // Places the angle on the ellipse inscribed in bounds, with y growing downward: 0
            // lands at the bottom middle, π/2 at the right middle, and π at the top middle.
            return new PointF(bounds.X + bounds.Width * (1 + (float)Math.Sin(angle)) / 2,
                              bounds.Y + bounds.Height * (1 + (float)Math.Cos(angle)) / 2);
        }

        public static int RadiantsToDegree(float radiants)
        {
            // The int cast truncates toward zero, so 1 radian gives 57 and -1 gives -57.
            return (int)(180 * radiants / Utility.PI);
        }
        public static float DegreeToRadiants(int degree)
        {
            return Utility.PI * degree / 180;
        }
    }
}
