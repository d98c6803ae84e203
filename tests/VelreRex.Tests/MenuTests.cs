using System.IO;
using System.Linq;
using Host;
using Models;
using VelreRex.Models;
using VelreRex.Resx;
using Xamarin.Forms;
using Xunit;

namespace VelreRex.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SendLogsPostsTheStoredLogsWhenTheServerAllows()
        {
            using var app = new AppOnPhone().InTheShell();

            app.Do("menu 8");

            Assert.Equal("alert: " + AppResources.dialog_title_success + " | " + AppResources.S0002, app.Alerts);
            // The stored CanSendLog is expected to be 1 after the server's CheckLogEnable answer
            // allowed sending.
            Assert.Equal(1, UserInfo.GetUserInfo().CanSendLog);
            var kept = File.ReadAllText(app.Received);
            Assert.Contains("\"Kind\":\"logs\"", kept);
            Assert.Contains("Customer App Version Status", kept);
            Assert.False(Hud.Showing);
        }

        [Fact]
        public void SendLogsRefusedByTheServerIsTold()
        {
            // The server sends the user's CanSendLog back as LogEnable, so "false" makes the app
            // refuse, and nothing reaches the received file.
            using var app = new AppOnPhone(data => data["Users"][0]["CanSendLog"] = "false").InTheShell();

            app.Do("menu 8");

            Assert.Equal("alert: " + AppResources.txt_information + " | " + AppResources.msg_log_failure, app.Alerts);
            Assert.False(File.Exists(app.Received));
            Assert.False(Hud.Showing);
        }

        [Fact]
        public void MyTeamsShowsBothSidesWithTheJourneysCounts()
        {
            // Only the journey's LeftCount is changed, so the left-team label showing 7 means the
            // label takes its count from the journey.
            using var app = new AppOnPhone(data => data["Users"][0]["Journey"]["LeftCount"] = "7").InTheShell();

            app.Do("menu 2");

            Assert.IsType<ManageMyTeams>(app.Page);
            Assert.Contains("label: " + AppResources.lbl_left_team + ": 7", app.Screen);
            Assert.Contains("1 Ana Cruz (Starter)", app.Screen);
            Assert.Contains("0 Sam Ode (Member)", app.Screen);
            Assert.False(Hud.Showing);
        }

        [Fact]
        public void FailedTeamAnswerLeadsToLoginPage()
        {
            // Without "Left", the server's GetMyTeamJourney calls DeepClone on null. The exception
            // is caught in Serve and answered with status 500, and the app is expected to log out
            // and show E0061.
            using var app = new AppOnPhone(data => data["Users"][0].AsObject().Remove("Left")).InTheShell();

            app.Do("menu 2");

            Assert.IsType<LoginPage>(app.Phone.App.MainPage);
            Assert.Contains(AppResources.E0061, app.Alerts);
            Assert.Equal(0, UserInfo.GetUserInfo().LoggedIn);
        }

        [Theory]
        [InlineData("Android", typeof(BRAREVEL_EcosystemPage_Droid), typeof(BRAREVELCoin_EcosystemPage_Droid))]
        [InlineData("iOS", typeof(BRAREVEL_EcosystemPage), typeof(BRAREVELCoin_EcosystemPage))]
        public void MenuEntriesOpenTheirPages(string platform, System.Type ecosystem, System.Type coinEcosystem)
        {
            using var app = new AppOnPhone(platform: platform).InTheShell();
            var menu = (Menu)((MainPage)app.Phone.App.MainPage).Master;
            // The menu items are listed in this order, so "menu n" in the tests means the nth type
            // here.
            Assert.Equal(new[] { typeof(Dashboard), typeof(Gamification), typeof(ManageMyTeams), typeof(ContactsMainPage), typeof(View.BRAREVEL.BPpage),
                typeof(BRAREVEL_EcosystemPage), typeof(BRAREVELCoin_EcosystemPage), typeof(View.BRAREVELNewsPage), typeof(SendLogs), typeof(Logout) },
                menu.ListView.ItemsSource.Cast<MenuPageItem>().Select(item => item.TargetType));

            // Select is lazy, so these taps run only when Assert.Equal enumerates the result
            // below, in this order, before "menu 7".
            var opened = new[] { 1, 3, 4, 5, 6, 0 }.Select(index =>
            {
                app.Do("menu " + index);
                return app.Page.GetType();
            });

            Assert.Equal(new[] { typeof(Gamification), typeof(ContactsMainPage), typeof(View.BRAREVEL.BPpage), ecosystem, coinEcosystem, typeof(Dashboard) }, opened);
            app.Do("menu 7");
            Assert.Contains("news app opened", Phone.Said);
            app.Do("menu 9");
            Assert.IsType<LoginPage>(app.Phone.App.MainPage);
            Assert.Equal("", app.Alerts);
            var user = UserInfo.GetUserInfo();
            // Logout clears the token and password but keeps the user name.
            Assert.Equal((0, null, null, "dana"), (user.LoggedIn, user.TokenID, user.Password, user.UserName));
        }
    }
}
