using System;
using System.Globalization;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Base
{
    /// <summary>
    /// Compares strings in natural order: the natural sort keys of FTConvert (digit runs padded
    /// to a fixed length) are compared with the given culture and options ("X2" comes before "X10").
    /// </summary>
    public static class NaturalComparer
    {
        public static int Compare(string x, string y, CultureInfo culture, CompareOptions options)
        {
            return (culture ?? CultureInfo.CurrentCulture).CompareInfo.Compare(FTConvert._f30bb_(x), FTConvert._f30bb_(y), options);
        }
    }
}
