// Stand-in for the licence dongle and licence server library (GalriVia.FTLicense). It always
// refuses: it holds no licence data and grants nothing. Only the members the program names exist.
namespace GalriVia
{
    public static class FTLicense
    {
        /// <summary> Licence entry read from a dongle or the licence server; this stand-in never fills one. </summary>
        public class LicenseInfo
        {
        }
    }
}
