using System;
using System.Globalization;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Compares strings in natural order: runs of digits are compared by their numeric value, the
    /// text between them with the given culture and options ("X2" comes before "X10").
    /// </summary>
    public static class NaturalComparer
    {
        public static int Compare(string x, string y, CultureInfo culture, CompareOptions options)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            CompareInfo compareInfo = (culture ?? CultureInfo.CurrentCulture).CompareInfo;
            int ix = 0, iy = 0;
            while (ix < x.Length && iy < y.Length)
            {
                bool digitX = char.IsDigit(x[ix]);
                bool digitY = char.IsDigit(y[iy]);
                int startX = ix, startY = iy;
                if (digitX && digitY)
                {
                    while (ix < x.Length && char.IsDigit(x[ix])) ix++;
                    while (iy < y.Length && char.IsDigit(y[iy])) iy++;
                    string numX = x.Substring(startX, ix - startX).TrimStart('0');
                    string numY = y.Substring(startY, iy - startY).TrimStart('0');
                    if (numX.Length != numY.Length) return numX.Length < numY.Length ? -1 : 1;
                    int result = string.CompareOrdinal(numX, numY);
                    if (result != 0) return result;
                }
                else
                {
                    while (ix < x.Length && char.IsDigit(x[ix]) == digitX) ix++;
                    while (iy < y.Length && char.IsDigit(y[iy]) == digitY) iy++;
                    int result = compareInfo.Compare(x.Substring(startX, ix - startX), y.Substring(startY, iy - startY), options);
                    if (result != 0) return result;
                }
            }
            if (ix < x.Length) return 1;
            if (iy < y.Length) return -1;
            return compareInfo.Compare(x, y, options);
        }
    }
}
