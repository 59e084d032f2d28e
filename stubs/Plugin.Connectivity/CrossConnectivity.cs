// Stand-in for the connectivity plug-in (Xam.Plugin.Connectivity), whose package is not served:
// only the members App2 calls, answered from this machine's real network state.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }
}
