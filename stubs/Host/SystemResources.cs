// Stand-in for the phone's system styles, which Xamarin.Forms asks for when an Application starts.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(Host.SystemResources))]

namespace Host
{
    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
