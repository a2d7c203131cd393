using System;

namespace GalriVia
{
    /// <summary>
    /// A 2D vector with double coordinates, used by the hatching shapes for points and directions.
    /// The product of two vectors is their dot product.
    /// </summary>
    public struct Vector2D
    {
        public double X;
        public double Y;

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vector2D(Vector2D v)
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

        public static Vector2D operator +(Vector2D a, Vector2D b) => new Vector2D(a.X + b.X, a.Y + b.Y);

        public static Vector2D operator -(Vector2D a, Vector2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);

        public static Vector2D operator *(double f, Vector2D a) => new Vector2D(f * a.X, f * a.Y);

        public static Vector2D operator *(Vector2D a, double f) => new Vector2D(f * a.X, f * a.Y);

        public static double operator *(Vector2D a, Vector2D b) => a.X * b.X + a.Y * b.Y;
    }

    /// <summary>
    /// Orders points by X and then by Y after rounding both to the given number of decimals; points
    /// that round to the same coordinates compare as equal.
    /// </summary>
    public class _c1e4_ : System.Collections.Generic.IComparer<Vector2D>
    {
        private readonly int digits;

        public _c1e4_(int digits)
        {
            this.digits = digits;
        }

        public int Compare(Vector2D a, Vector2D b)
        {
            int c = Math.Round(a.X, digits).CompareTo(Math.Round(b.X, digits));
            if (c != 0)
                return c;
            return Math.Round(a.Y, digits).CompareTo(Math.Round(b.Y, digits));
        }
    }
}
