// Stands in for Xam.Plugin.DeviceInfo (not served by any registry): this machine's details.
using System;
using System.Runtime.InteropServices;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfo Current { get; } = new DeviceInfo();
    }

    public class DeviceInfo
    {
        public string Id { get; set; } = Environment.MachineName;
        public string Model { get; } = RuntimeInformation.OSArchitecture.ToString();
        public string Version { get; } = Environment.OSVersion.Version.ToString();
        public string Platform { get; } = RuntimeInformation.OSDescription;
    }
}
