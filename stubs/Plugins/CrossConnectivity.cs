// Stands in for Xam.Plugin.Connectivity (not served by any registry).
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        bool? connected;

        /// <summary>
        /// True when a network interface is up (loopback counts: the server stand-in is there),
        /// unless set: a test sets it false to take the offline branches.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return connected ?? NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            }
            set { connected = value; }
        }
    }
}
