/*
 * Handles forgotten passwords. SendEmail rejects a blank username, strips its whitespace, checks
 * connectivity with a progress HUD shown, then calls WSRecruitment.ForgetPassword and displays the
 * returned Status and Message as an alert. Both the toolbar back button and RedirectTo replace the
 * main page with LoginPage.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelreRex.Resx;
using Plugin.Connectivity;
using System.Text.RegularExpressions;
using Models;
using Data;

namespace VelreRex
{
    /// <summary>
    /// An Entry subclass that adds no behaviour of its own here.
    /// </summary>
    public class NoBorderEntry : Entry
    {

        public NoBorderEntry() : base()
        {
        }
    }
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPassword : ContentPage
    {
        public ForgetPassword()
        {
            InitializeComponent();
            var backButton = new ToolbarItem
            {
                Icon = "chevron_left.png",
            };

            backButton.Clicked += async (sender, e) =>
            {
                await Utils.GeneralUtils.SetMainPage(new LoginPage());
            };

            ToolbarItems.Add(backButton);
        }

        async void RedirectTo(object sender, EventArgs e)
        {
            await Utils.GeneralUtils.SetMainPage(new LoginPage());
        }

        async void SendEmail(object sender, EventArgs e)
        {
            // A null, empty or whitespace-only username shows an alert, and no request is made.
            if ((string.IsNullOrEmpty(username.Text)) || (string.IsNullOrWhiteSpace(username.Text)))
            {
                await DisplayAlert(AppResources.err_title, AppResources.placeholder_enter_username, AppResources.msg_ok);
            }
            else
            {
                // Removes all whitespace, including inner spaces, so " a b " is sent as "ab".
                var user_name = Regex.Replace(username.Text, @"\s", "");

                var hud = DependencyService.Get<IHud>();
                hud.Show("");
                if (!CrossConnectivity.Current.IsConnected)
                {
                    // The HUD is shown before the connectivity check, so this early return must
                    // dismiss it itself.
                    hud.Dismiss();
                    await DisplayAlert(AppResources.err_title, AppResources.err_no_internet, AppResources.msg_ok);
                    return;
                }

                ResponseStatus response = await WSRecruitment.ForgetPassword(user_name);

                // The HUD is dismissed before the alert, so it does not cover the server's
                // response.
                hud.Dismiss();
                await DisplayAlert(response.Status, response.Message, AppResources.msg_ok);
            }
        }
    }
}
