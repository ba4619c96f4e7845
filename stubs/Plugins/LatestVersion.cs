// App-store stand-in for Xam.Plugin.LatestVersion, which is not served here. The store's version
// is the environment variable STORE_VERSION; when it is unset, the running app is the latest.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Plugin.LatestVersion
{
    public class AppStore
    {
        public Task<bool> IsUsingLatestVersion()
        {
            var running = Full(Application.Current.GetType().Assembly.GetName().Version);
            var store = Environment.GetEnvironmentVariable("STORE_VERSION");
            return Task.FromResult(string.IsNullOrEmpty(store) || running >= Full(Version.Parse(store)));
        }

        public Task OpenAppInStore()
        {
            Console.WriteLine("Store: the app's page opens");
            return Task.CompletedTask;
        }

        // "1.7" and "1.7.0.0" are the same version.
        static Version Full(Version v) => new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
    }

    public static class CrossLatestVersion
    {
        public static AppStore Current { get; } = new AppStore();
    }
}
