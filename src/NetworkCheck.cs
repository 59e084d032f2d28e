/*
 * Reports whether the device currently has a network connection, via CrossConnectivity.
 */
using Plugin.Connectivity;

namespace App2
{
    class NetworkCheck
    {
        public static bool IsInternet()
        {
            return CrossConnectivity.Current.IsConnected;
        }
    }
}
