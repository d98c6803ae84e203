/*
 * Checks what the app does on start: an empty database leads to the login page, a logged-in user
 * goes straight to the shell's Dashboard, a server that cannot be reached gives an error alert,
 * and an older installed version is refused only once the server's restricted date has passed.
 */
using Host;
using Models;
using VelreRex.Resx;
using Xamarin.Forms;
using Xunit;

namespace VelreRex.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewAppOnEmptyDatabaseStartsOnLoginPageWithoutAlert(bool userRowRemoved)
        {
            using var app = new AppOnPhone();
            if (userRowRemoved)
            {
                // The next user row gets the key 2.
                App.Database.Insert(new UserInfo());
                // Emptying the table makes GetUserInfo create a new row on start, which is
                // expected to get ID 2 here and 1 on a fresh database.
                App.Database.DeleteAll<UserInfo>();
            }

            app.Start();

            Assert.IsType<LoginPage>(app.Phone.App.MainPage);
            Assert.Contains("entry username", app.Screen);
            Assert.Equal("", app.Alerts);
            Assert.Equal(userRowRemoved ? 2 : 1, UserInfo.GetUserInfo().ID);
        }

        [Fact]
        public void LoggedInUserStartsOnDashboardInTheShell()
        {
            using var app = new AppOnPhone();
            var user = UserInfo.GetUserInfo();
            user.LoggedIn = 1;
            user.Save();

            app.Start();

            var shell = Assert.IsType<MainPage>(app.Phone.App.MainPage);
            Assert.IsType<Dashboard>(((NavigationPage)shell.Detail).CurrentPage);
        }

        [Fact]
        public void ServerDownIsTold()
        {
            using var app = new AppOnPhone();
            App.server_uri = "http://127.0.0.1:9";

            app.Start();

            Assert.StartsWith("alert: " + AppResources.err_title + " | ", app.Alerts);
        }

        [Theory]
        [InlineData("1.2.10", "1.3.0", "2020-01-01", true)]
        [InlineData("1.2.10", "1.3.0", "2999-01-01", false)]
        [InlineData("1.2.10", "1.2.9", "2020-01-01", false)]
        public void OlderVersionIsRefusedOncePastTheRestrictedDate(string installed, string server, string restricted, bool refused)
        {
            using var app = new AppOnPhone(data =>
            {
                // The server answers the version check from Versions, looked up by the
                // DeviceTypeId in the request.
                data["Versions"]["2"]["VersionNumber"] = server;
                data["Versions"]["2"]["RestrictedDate"] = restricted;
            });
            App._version = installed;

            app.Start();

            // The last case expects no refusal for 1.2.10 against 1.2.9, so versions must be
            // compared part by part as numbers. Plain string order would put "1.2.10" before
            // "1.2.9".
            Assert.Equal(refused ? "alert: " + AppResources.err_title + " | Customer App Version Error" : "", app.Alerts);
        }
    }
}
