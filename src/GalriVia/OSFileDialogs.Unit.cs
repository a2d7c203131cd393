/*
 * Length units numbered implicitly from 0, Unit_mm through Unit_Modul at 6, so Unit_mm is the
 * default.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using GalriVia.Controls;

namespace GalriVia
{
    #region Enum: FTUnitLength

    public enum FTUnitLength
    {
        Unit_mm,
        Unit_cm,
        Unit_dm,
        Unit_m,
        Unit_in,
        Unit_ft,
        Unit_Modul
    }
    #endregion
}
