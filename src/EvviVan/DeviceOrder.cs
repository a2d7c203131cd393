/*
 * Declares a culture-fixed en-US number format and an enum of tab indices for the device order
 * form.
 */
using System.Globalization;
using System.Data.OleDb;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    public partial class DeviceOrder : System.Windows.Forms.Form
    {
        #region NumberFormatInfo
        /// <summary>
        /// useUserOverride false keeps the user's regional settings from altering this format.
        /// </summary>
        public static NumberFormatInfo EnUsNumberFormat = new CultureInfo("en-US", false).NumberFormat;
        #endregion

        #region Tab Navigation
        public enum TabNavigation : int
        {
            TabBasicUnit = 0,
            TabAccessories = 1,
            /// <summary>
            /// Implicit values continue upward, so TabWork is 2 through TabComposition 6, then
            /// TabEncryption is 8 and TabLast is 9.
            /// </summary>
            TabWork,
            TabBme,
            TabElparts,
            TabAir,
            TabComposition,
            TabBasicUnitLength = 7,
            TabEncryption,
            TabLast
        }
        #endregion

    }
}
