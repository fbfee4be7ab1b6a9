/*
 * Holds the client version string that ApplicationIdentityService reports.
 */
namespace Assets.Scripts.Common.Constants
{
    public static class BundleVersion
    {
        public static readonly string Version = "1.4.101";
    }
}
