// Stand-in for the Android phone's device type service: this phone is the server's type 2.
using Xamarin.Forms;
using VelreRex;

[assembly: Dependency(typeof(Host.AndroidDeviceType))]

namespace Host
{
    public class AndroidDeviceType : IAndroidDeviceType
    {
        public int GetDeviceTypeID() => 2;
    }
}
