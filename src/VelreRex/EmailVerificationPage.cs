using Xamarin.Forms;

using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// Shown when the server refuses a login until the email is verified.
    /// </summary>
    public class EmailVerificationPage : ContentPage
    {
        public EmailVerificationPage()
        {
            Title = AppResources.lbl_verify_email;
            Content = new StackLayout { Padding = 20, Children = { new Label { Text = AppResources.E0003 } } };
        }
    }
}
