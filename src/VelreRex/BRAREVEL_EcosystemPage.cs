using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class BRAREVEL_EcosystemPage : ContentPage
    {
        public BRAREVEL_EcosystemPage()
        {
            Title = AppResources.lbl_brarevel_ecosystem;
        }
    }
}
