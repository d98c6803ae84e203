// Stand-in for the phone's news app: records that it was opened.
using Xamarin.Forms;
using VelreRex.Interfaces;

[assembly: Dependency(typeof(Host.NewsApp))]

namespace Host
{
    public class NewsApp : IOpenBrarevelNewsApp
    {
        public void OpenVelreRex() => Phone.Tell("news app opened");
    }
}
