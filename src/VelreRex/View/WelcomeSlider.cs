/*
 * Greets the user with a text, a switch and a Continue button. Toggling the switch stores
 * DontShowWelcome as 1 when on and 0 when off. Continue replaces the main page with
 * App.DashboardShell through GeneralUtils.SetMainPage.
 */
using Xamarin.Forms;

using Models;
using Utils;
using VelreRex.Resx;

namespace VelreRex.View
{
    /// <summary>
    /// Greets the user after login; the switch keeps it from showing again.
    /// </summary>
    public class WelcomeSlider : ContentPage
    {
        public WelcomeSlider()
        {
            Title = AppResources.lbl_welcome;
            var dontShowAgain = new Switch { StyleId = "dontShowAgain" };
            dontShowAgain.Toggled += (sender, e) =>
            {
                // The user record is reread and saved on every toggle, so switching it back off
                // stores 0 again.
                var user = UserInfo.GetUserInfo();
                user.DontShowWelcome = e.Value ? 1 : 0;
                user.Save();
            };
            var next = new Button { Text = AppResources.btn_continue };
            next.Clicked += async (sender, e) => await GeneralUtils.SetMainPage(App.DashboardShell());
            Content = new StackLayout
            {
                Padding = 20,
                Children = { new Label { Text = AppResources.msg_welcome }, new Label { Text = AppResources.lbl_dont_show_again }, dontShowAgain, next }
            };
        }
    }
}
