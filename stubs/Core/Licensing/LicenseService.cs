// Stand-in for the maker's licence server (BrariVan.Core.Licensing). The real server is not available; this one
// always refuses: it grants no licence of any kind, and nothing (key, setting or date) changes that.
namespace BrariVan.Core.Licensing
{
    public static class LicenseService
    {
        /// <summary>How many licences of the feature are granted: none.</summary>
        public static int GetLicenseCount(string feature)
        {
            return 0;
        }

        /// <summary>Whether the device holds a licence of the feature: never.</summary>
        public static bool IsDeviceLicensed(string feature, string deviceId)
        {
            return false;
        }
    }
}
