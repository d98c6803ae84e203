using Host;
using Models;
using Plugin.Connectivity;
using VelreRex.Resx;
using Xamarin.Forms;
using Xunit;

namespace VelreRex.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginStoresTheUserAndJourneyAndOpensWelcome()
        {
            using var app = new AppOnPhone().Start().LogIn();

            Assert.IsType<View.WelcomeSlider>(app.Page);
            // A good login is expected to store the server's customer id, name and a non-empty
            // token in the local user row, along with the gauge and journey values.
            var user = UserInfo.GetUserInfo();
            Assert.Equal((1, "1001", "Dana", "Rivers"), (user.LoggedIn, user.CustomerId, user.FirstName, user.LastName));
            Assert.False(string.IsNullOrEmpty(user.TokenID));
            var gauge = GaugeData.GetGaugeData();
            Assert.Equal((1, 1, 1, 0, "Bronze Candidate"), (gauge.Lm, gauge.Mt, gauge.Inv10, gauge.Fu, gauge.CurrentRank));
            Assert.Equal("1", JourneyCacheData.Parent.Level1);
            Assert.False(Hud.Showing);
        }

        [Theory]
        [InlineData("dana", "secret1", "offline", "err_no_internet")]
        [InlineData("dana", "secret1", "no token", "msg_no_permission")]
        [InlineData("dana", "wrong", "online", "E0001")]
        public void RefusedLoginSaysWhyAndStays(string name, string password, string phone, string message)
        {
            using var app = new AppOnPhone().Start();
            CrossConnectivity.Current.IsConnected = phone != "offline";
            // "no token" clears the device token in the stored user row before logging in.
            if (phone == "no token")
            {
                var user = UserInfo.GetUserInfo();
                user.DeviceToken = null;
                user.Save();
            }

            app.LogIn(name, password);

            // The case's message is given as a resource name and looked up here.
            Assert.Contains(AppResources.ResourceManager.GetString(message), app.Alerts);
            Assert.IsType<LoginPage>(app.Page);
            Assert.False(Hud.Showing);
            // A refused login must leave the stored user logged out.
            Assert.Equal(0, UserInfo.GetUserInfo().LoggedIn);
        }

        [Fact]
        public void EmptyFieldsAreListed()
        {
            using var app = new AppOnPhone().Start();

            app.Do("tap " + AppResources.btn_login);

            Assert.Equal("alert: " + AppResources.err_title + " | " + AppResources.msg_resolve_errors + "\n" + AppResources.placeholder_enter_username
                + "\n" + AppResources.placeholder_enter_password, app.Alerts);
            Assert.False(Hud.Showing);
        }

        [Fact]
        public void UnverifiedEmailOpensVerificationPage()
        {
            // The server answers Status "-1" with E0003 when the password is right but
            // EmailVerified is not "1".
            using var app = new AppOnPhone().Start().LogIn("omar", "secret2");

            Assert.IsType<EmailVerificationPage>(app.Page);
            Assert.Equal(0, UserInfo.GetUserInfo().LoggedIn);
            Assert.False(Hud.Showing);
        }

        [Fact]
        public void ExpiredSessionLogsOutToLoginPage()
        {
            using var app = new AppOnPhone().Start().LogIn();
            app.Do("tap " + AppResources.btn_continue);
            var user = UserInfo.GetUserInfo();
            // The server has no session for this token, so it answers Status "2" with E0061, which
            // the app should treat as an expired session.
            user.TokenID = "forgotten by the server";
            user.Save();

            app.Do("item lvDashboard 0");

            Assert.IsType<LoginPage>(app.Phone.App.MainPage);
            Assert.Equal("alert: " + AppResources.err_title + " | " + AppResources.E0061, app.Alerts);
            user = UserInfo.GetUserInfo();
            // Logging out because the session expired is expected to clear the token and the
            // stored password.
            Assert.Equal((0, null, null), (user.LoggedIn, user.TokenID, user.Password));
        }

        [Theory]
        [InlineData("dana", true, "OK | S0001")]
        [InlineData("nobody", true, "Error | E0002")]
        [InlineData(" ", true, "err_title | placeholder_enter_username")]
        [InlineData("dana", false, "err_title | err_no_internet")]
        public void ForgottenPasswordTellsTheServersAnswer(string name, bool online, string alert)
        {
            using var app = new AppOnPhone().Start();
            app.Do("tap " + AppResources.btn_forget_password, "type username " + name);
            CrossConnectivity.Current.IsConnected = online;

            app.Do("tap " + AppResources.btn_send);

            var parts = alert.Split(" | ");
            // ResourceManager.GetString gives null for a name that is not a resource, so titles
            // such as "OK" and "Error" are compared as written.
            Assert.Equal("alert: " + (AppResources.ResourceManager.GetString(parts[0]) ?? parts[0]) + " | " + AppResources.ResourceManager.GetString(parts[1]), app.Alerts);
            Assert.False(Hud.Showing);
            app.Do("tap " + AppResources.btn_back_to_login);
            Assert.IsType<LoginPage>(app.Phone.App.MainPage);
        }
    }
}
