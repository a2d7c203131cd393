using System;

namespace GalriVia
{
    /// <summary>
    /// A 2D vector with double coordinates, used by the hatching shapes for points and directions.
    /// The product of two vectors is their dot product.
    /// </summary>
    public struct _s4c_
    {
        public double X;
        public double Y;

        public _s4c_(double x, double y)
        {
            X = x;
            Y = y;
        }

        public _s4c_(_s4c_ v)
        {
            X = v.X;
            Y = v.Y;
        }

        public double Length => Math.Sqrt(X * X + Y * Y);

        /// <summary>
        /// Makes the vector unit length; a zero vector stays zero.
        /// </summary>
        public void _f34b7_()
        {
            double len = Length;
            if (len > 0.0)
            {
                X /= len;
                Y /= len;
            }
        }

        public void Scale(double factor)
        {
            X *= factor;
            Y *= factor;
        }

        public static _s4c_ operator +(_s4c_ a, _s4c_ b) => new _s4c_(a.X + b.X, a.Y + b.Y);

        public static _s4c_ operator -(_s4c_ a, _s4c_ b) => new _s4c_(a.X - b.X, a.Y - b.Y);

        public static _s4c_ operator *(double f, _s4c_ a) => new _s4c_(f * a.X, f * a.Y);

        public static _s4c_ operator *(_s4c_ a, double f) => new _s4c_(f * a.X, f * a.Y);

        public static double operator *(_s4c_ a, _s4c_ b) => a.X * b.X + a.Y * b.Y;
    }

    /// <summary>
    /// Orders points by X and then by Y after rounding both to the given number of decimals; points
    /// that round to the same coordinates compare as equal.
    /// </summary>
    public class _c1e4_ : System.Collections.Generic.IComparer<_s4c_>
    {
        private readonly int digits;

        public _c1e4_(int digits)
        {
            this.digits = digits;
        }

        public int Compare(_s4c_ a, _s4c_ b)
        {
            int c = Math.Round(a.X, digits).CompareTo(Math.Round(b.X, digits));
            if (c != 0)
                return c;
            return Math.Round(a.Y, digits).CompareTo(Math.Round(b.Y, digits));
        }
    }
}
