using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class BRAREVEL_EcosystemPage_Droid : ContentPage
    {
        public BRAREVEL_EcosystemPage_Droid()
        {
            Title = AppResources.lbl_brarevel_ecosystem;
        }
    }
}
