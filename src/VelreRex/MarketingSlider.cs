using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class MarketingSlider : ContentPage
    {
        public MarketingSlider(bool showSkip)
        {
            Title = AppResources.lbl_app_name;
        }
    }
}
