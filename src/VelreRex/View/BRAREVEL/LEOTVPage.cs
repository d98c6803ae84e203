using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex.View.BRAREVEL
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class LEOTVPage : ContentPage
    {
        public LEOTVPage()
        {
            Title = AppResources.pg_brarevel_tv;
        }
    }
}
