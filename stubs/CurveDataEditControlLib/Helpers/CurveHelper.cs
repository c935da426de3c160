// Replaces CurveDataEditControlLib.Helpers of the curve library: the segment maths of a curve.
using System;
using System.Windows;

namespace CurveDataEditControlLib.Helpers
{
    public static class CurveHelper
    {
        /// <summary>
        /// Y of the cubic Bezier p0, p1, p2, p3 at logical x (p0.X &lt;= x &lt;= p3.X). The handle
        /// X values are kept inside the segment so that the curve is a function of x.
        /// </summary>
        public static double BezierY(Point p0, Point p1, Point p2, Point p3, double x)
        {
            double x1 = Math.Min(Math.Max(p1.X, p0.X), p3.X);
            double x2 = Math.Min(Math.Max(p2.X, p0.X), p3.X);
            double lo = 0, hi = 1, t = 0.5;
            for (int i = 0; i < 50; i++)
            {
                t = (lo + hi) / 2;
                if (Cubic(p0.X, x1, x2, p3.X, t) < x)
                    lo = t;
                else
                    hi = t;
            }
            return Cubic(p0.Y, p1.Y, p2.Y, p3.Y, t);
        }

        static double Cubic(double a, double b, double c, double d, double t)
        {
            double u = 1 - t;
            return u * u * u * a + 3 * u * u * t * b + 3 * u * t * t * c + t * t * t * d;
        }
    }
}
