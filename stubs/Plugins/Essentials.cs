// Stand-in for the part of Xamarin.Essentials that LoginPage and Setting call: the served package's
// DeviceInfo and SecureStorage throw off the phone. The platform is the Forms platform, the model
// this machine's name. SecureStorage stands in for the phone's keystore: there is none here, so its
// values are kept in a file of their own, apart from the settings, under the same folder.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Xamarin.Essentials
{
    public struct DevicePlatform
    {
        readonly string name;

        public DevicePlatform(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => new DevicePlatform(Xamarin.Forms.Device.RuntimePlatform);

        public static string Model => Environment.MachineName;
    }

    public static class SecureStorage
    {
        static readonly Lazy<ISettings> store = new Lazy<ISettings>(() => new CrossSettings.FileSettings(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "Xamarin.Essentials", "securestorage.json")));

        public static Task<string> GetAsync(string key) => Task.FromResult(store.Value.GetValueOrDefault(key, null));

        public static Task SetAsync(string key, string value)
        {
            store.Value.AddOrUpdateValue(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var found = store.Value.GetValueOrDefault(key, null) != null;
            store.Value.Remove(key);
            return found;
        }
    }
}
