/*
 * Mutable point of two doubles; the constructor stores through Set, and _f3497_ and _f3498_ return
 * the x and y values.
 */
namespace GalriVia
{
    public class _c1e1_
    {
        private double xValue;
        private double yValue;

        public _c1e1_(double x, double y)
        {
            Set(x, y);
        }

        public double _f3497_() { return xValue; }
        public double _f3498_() { return yValue; }
        public void Set(double x, double y)
        {
            xValue = x;
            yValue = y;
        }
    }
}
