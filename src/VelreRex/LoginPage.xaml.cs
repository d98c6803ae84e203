/*
 * Runs the login screen. It validates the entered credentials, checks connectivity and that a
 * device token and device ID exist, sends the login request, and then replaces the app's root page
 * according to the server's response code. On success it sets the user's language and refreshes
 * the stored gauge values through InitGaugeData before opening either the dashboard or the welcome
 * slider. The bool constructor lets other pages reopen this one after logging the user out with an
 * alert.
 */
using System;
using Xamarin.Forms;
using System.Text.RegularExpressions;

using Models;
using Data;
using Utils;
using VelreRex.Models;
using VelreRex.Resx;

namespace VelreRex
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With showMsg true, the user is logged out and an alert is queued onto the main thread.
        /// The alert is queued rather than awaited because a constructor cannot await, so it
        /// appears after construction returns.
        /// </summary>
        public LoginPage(bool showMsg)
        {
            InitializeComponent();

            if (showMsg) {
                GeneralUtils.Logout();
                Device.BeginInvokeOnMainThread(() => DisplayAlert(AppResources.err_title, AppResources.E0061, AppResources.msg_ok));
            }
        }

        /// <summary>
        /// Replaces the root page with the sign-up page inside a navigation page coloured from the
        /// App bar settings.
        /// </summary>
        private async void RedirectTo(object sender, EventArgs e)
        {
            await GeneralUtils.SetMainPage(new NavigationPage(new SignupPage())
            {
                BarBackgroundColor = Color.FromHex(App.BarBackgroundColor),
                BarTextColor = App.BarTextColor,
            });
        }

        private async void ForgetPassword(object sender, EventArgs e)
        {
            await GeneralUtils.SetMainPage(new NavigationPage(new ForgetPassword())
            {
                BarBackgroundColor = Color.FromHex(App.BarBackgroundColor),
                BarTextColor = App.BarTextColor,
            });
        }


        /// <summary>
        /// Each branch below dismisses the HUD before it shows an alert or changes the root page.
        /// </summary>
        private async void doLogin(object sender, EventArgs e)
        {
            var hud = DependencyService.Get<IHud>();
            hud.Show("");

            string user_name = username.Text;
            if (!String.IsNullOrEmpty(username.Text))
            {
                // The request uses this whitespace-free copy, so " ab c " becomes "abc", but
                // validation on the next line still checks the raw text.
                user_name = Regex.Replace(username.Text, @"\s", "");
            }
            var validLogin = RecruitmentValidator.ValidateLogin(username.Text, password.Text);
            // A "valid" key marks success. Otherwise the dictionary's values are the messages
            // joined in the else branch, one per line.
            if (validLogin.ContainsKey("valid"))
            {
                if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    hud.Dismiss();
                    await DisplayAlert(AppResources.err_title, AppResources.err_no_internet, AppResources.msg_ok);
                    return;
                }
                var user = UserInfo.GetUserInfo();


                // Both a stored device token and a device ID are required. If either is empty, a
                // permission message appears and no request is sent.
                if (String.IsNullOrEmpty(user.DeviceToken) || String.IsNullOrEmpty(GeneralUtils.GetDeviceId()))
                {
                    hud.Dismiss();
                    await DisplayAlert(AppResources.lbl_app_name, AppResources.msg_no_permission, AppResources.msg_ok);
                    return;
                }
                user.DeviceID = GeneralUtils.GetDeviceId(false);
                user.Save();
                try
                {

                    var response = await WSRecruitment.Login(user_name, password.Text);
                    // ERROR and any unknown code show the server message; FAILED means the email
                    // still needs verifying.
                    if (response.Code.Equals((int)Vars.QueryReturnEnum.ERROR))
                    {
                        hud.Dismiss();
                        await DisplayAlert(AppResources.err_title, response.Message, AppResources.msg_ok);
                    }
                    else if (response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
                    {

                        // Language and gauge data are set before the HUD closes and the root page
                        // changes. InitGaugeData swallows its own errors, so a gauge failure does
                        // not block login.
                        await WSRecruitment.SetUserLanguage(user.CurrLang);
                        await InitGaugeData();
                        hud.Dismiss();
                        // A DontShowWelcome value of 1 skips the welcome slider and opens the
                        // dashboard inside the menu page.
                        if (user.DontShowWelcome.Equals(1))
                        {
                            MainPage nav = new MainPage();
                            nav.Detail = new NavigationPage(new Dashboard()) { BarBackgroundColor = Color.FromHex(App.BarBackgroundColor), BarTextColor = App.BarTextColor, };
                            nav.IsPresented = false;
                            await GeneralUtils.SetMainPage(nav);
                        }
                        else
                        {
                            await GeneralUtils.SetMainPage(new View.WelcomeSlider());
                        }
                    }
                    else if (response.Code.Equals((int)Vars.QueryReturnEnum.FAILED))
                    {


                        // This changes App.BarTextColor for the whole app, so later pages that
                        // read it also get white bar text.
                        App.BarTextColor = Color.White;
                        hud.Dismiss();
                        await GeneralUtils.SetMainPage(new NavigationPage(new EmailVerificationPage())
                        {
                            BarBackgroundColor = Color.FromHex(App.BarBackgroundColor),
                            BarTextColor = App.BarTextColor,
                        });
                    }
                    else
                    {
                        hud.Dismiss();
                        await DisplayAlert(AppResources.err_title, response.Message, AppResources.msg_ok);
                    }
                    hud.Dismiss();
                }
                catch (Exception)
                {
                    // An exception from anything in the try block, such as the login call or the
                    // language update, ends here as a no-response alert.
                    hud.Dismiss();
                    await DisplayAlert(AppResources.err_title, AppResources.err_no_response, AppResources.msg_ok);
                }
            }
            else
            {
                string fields = AppResources.msg_resolve_errors;
                foreach (var val in validLogin)
                {
                    fields += "\n" + val.Value;
                }
                hud.Dismiss();
                await DisplayAlert(AppResources.err_title, fields, AppResources.msg_ok);

            }

        }

        /// <summary>
        /// Copies the server's journey fields into the stored GaugeData and saves it. If a field is
        /// missing or non-numeric, int.Parse throws, the exception is swallowed before Save runs,
        /// and the stored values stay as they were.
        /// </summary>
        public async System.Threading.Tasks.Task InitGaugeData()
        {
            try
            {
                var myBrarevelJourney = await WSGaming.GetBrarevelJourney(String.Empty);
                GaugeData gaugeData = GaugeData.GetGaugeData();
                gaugeData.Gl = int.Parse(myBrarevelJourney.Parent.Get_VelreRex);
                gaugeData.Ve = int.Parse(myBrarevelJourney.Parent.Email_Verified);
                // A CustomerType of exactly "Customer" gives Lm 0, and any other value gives 1.
                if (myBrarevelJourney.Parent.CustomerType.Equals("Customer")) {
                    gaugeData.Lm = 0;
                } else {
                    gaugeData.Lm = 1;
                }
                gaugeData.Inv = int.Parse(myBrarevelJourney.Parent.Invite);
                // MyTeamCount is reduced to a flag: "0" gives 0 and "5" gives 1. A negative count
                // leaves Mt as GetGaugeData returned it.
                if (int.Parse(myBrarevelJourney.Parent.MyTeamCount) == 0) {
                    gaugeData.Mt = 0;
                } else if (int.Parse(myBrarevelJourney.Parent.MyTeamCount) >= 1) {
                    gaugeData.Mt = 1;
                }
                gaugeData.Inv10 = int.Parse(myBrarevelJourney.Parent.Invite_10);
                gaugeData.Fu = int.Parse(myBrarevelJourney.Parent.FollowUp);
                gaugeData.Inv100 = int.Parse(myBrarevelJourney.Parent.Invite_100);
                gaugeData.Br = int.Parse(myBrarevelJourney.Parent.Bronze);
                gaugeData.Sl = int.Parse(myBrarevelJourney.Parent.Silver);
                gaugeData.Go = int.Parse(myBrarevelJourney.Parent.Gold);
                gaugeData.Pl = int.Parse(myBrarevelJourney.Parent.Platinum);

                gaugeData.CurrentRank = myBrarevelJourney.Parent.RankTitle;

                gaugeData.Save();
            }
            catch (Exception)
            {
            }
        }

    }
}
