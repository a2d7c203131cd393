using System.Windows.Forms;

namespace EvviVan
{
    /// <summary>
    /// Version text of the splash window (_cd4_ appends it to its "Version" label).
    /// </summary>
    internal static class _c0_
    {
        public static string _f3_()
        {
            return " " + Application.ProductVersion;
        }
    }
}
