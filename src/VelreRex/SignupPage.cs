using Xamarin.Forms;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A plain titled page: its content is not in this version.
    /// </summary>
    public class SignupPage : ContentPage
    {
        public SignupPage()
        {
            Title = AppResources.btn_signup;
        }
    }
}
