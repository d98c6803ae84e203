using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class DownloadsPage : ContentPage
    {
        public DownloadsPage()
        {
            Title = AppResources.pg_download;
        }
    }
}
