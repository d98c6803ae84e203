using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex.View.EarningsVisualizer
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class Balance : ContentPage
    {
        public Balance()
        {
            Title = AppResources.lbl_balance;
        }
    }
}
