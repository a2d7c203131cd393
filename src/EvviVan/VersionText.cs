using System.Windows.Forms;

namespace EvviVan
{
    /// <summary>
    /// Version text of the splash window (SplashWindow appends it to its "Version" label).
    /// </summary>
    internal static class VersionText
    {
        public static string _f3_()
        {
            return " " + Application.ProductVersion;
        }
    }
}
