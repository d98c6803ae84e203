// Stand-in for the phone's app bundle URL: the folder that holds the app's Content/.
using System;
using Xamarin.Forms;
using VelreRex;

[assembly: Dependency(typeof(Host.BaseUrl))]

namespace Host
{
    public class BaseUrl : IBaseUrl
    {
        public string Get() => new Uri(AppContext.BaseDirectory).AbsoluteUri;
    }
}
