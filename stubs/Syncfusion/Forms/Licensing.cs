// Stand-in for Syncfusion.Licensing (Syncfusion Essential Studio, not served by NuGet). The program registers its key at
// start-up; the stand-ins have nothing to unlock, so the key is taken and nothing is unlocked.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey) { }
    }
}
