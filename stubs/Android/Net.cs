// Stand-in for Android.Net of Mono.Android, written from the app's calls. The network state is the
// machine's own, unless the host has switched the device offline (Android.Host.Device.Offline).
using System.Linq;
using System.Net.NetworkInformation;
using Android.Host;
using Android.OS;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The first network of the machine that is up, not counting loopback; null when offline.</summary>
        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                if (Device.Offline)
                    return null;
                NetworkInterface network = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return network == null ? null : new NetworkInfo(network);
            }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        private readonly NetworkInterface network;

        internal NetworkInfo(NetworkInterface network)
        {
            this.network = network;
        }

        public bool IsAvailable => network.OperationalStatus == OperationalStatus.Up;

        public bool IsConnected => IsAvailable && network.GetIPProperties().UnicastAddresses.Count > 0;
    }

    public class Uri : Java.Lang.Object, IParcelable
    {
        private readonly string uriString;

        private Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return uriString;
        }
    }
}
