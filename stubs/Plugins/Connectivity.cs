// Stand-in for Xam.Plugin.Connectivity, which is not served here: the device is connected when
// this machine has a network.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public class ConnectivityState
    {
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }

    public static class CrossConnectivity
    {
        public static ConnectivityState Current { get; } = new ConnectivityState();
    }
}
