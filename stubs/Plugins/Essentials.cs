// Stand-in for the part of Xamarin.Essentials that LoginPage calls: the served package's DeviceInfo
// throws off the phone. The platform is the Forms platform, the model this machine's name.
using System;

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
}
