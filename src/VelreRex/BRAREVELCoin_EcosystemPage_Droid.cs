using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class BRAREVELCoin_EcosystemPage_Droid : ContentPage
    {
        public BRAREVELCoin_EcosystemPage_Droid()
        {
            Title = AppResources.lbl_leocoin_ecosystem;
        }
    }
}
