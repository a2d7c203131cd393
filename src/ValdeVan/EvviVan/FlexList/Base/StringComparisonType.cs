/*
 * Three ways of comparing strings: natural, plain string or decimal.
 */
using System;

namespace ValdeVan.EvviVan.FlexList.Base
{
    public enum StringComparisonType
    {
        Natural,
        String,
        Decimal
    }
}
