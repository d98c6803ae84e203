using System;
using System.IO;
using System.Linq;
using Host;
using Models;
using Syncfusion.SfGauge.XForms;
using VelreRex.Controls;
using VelreRex.Messages;
using VelreRex.Resx;
using Xamarin.Forms;
using Xunit;

namespace VelreRex.Tests
{
    public class DashboardTests
    {
        [Fact]
        public void DashboardShowsTheUserTheGaugeAndDownloadedPicture()
        {
            using var app = new AppOnPhone().InTheShell();

            Assert.Contains("label firstLastName: Dana Rivers", app.Screen);
            Assert.Contains("label currentRank: Bronze Candidate", app.Screen);
            Assert.Contains("gauge circularGauge: 48% [0-8 #FF3ABDEE,", app.Screen);
            Assert.Contains("image profile_pic: frame_transparent.png", app.Screen);

            // An empty Url in the message leaves the default frame picture in place. A path
            // replaces it.
            app.Phone.Run(() => MessagingCenter.Send(new DownloadMessage { Url = "" }, "UpdateProfilePicMessage"));
            Assert.Contains("image profile_pic: frame_transparent.png", app.Screen);
            app.Phone.Run(() => MessagingCenter.Send(new DownloadMessage { Url = "/sdcard/me.png" }, "UpdateProfilePicMessage"));
            Assert.Contains("image profile_pic: /sdcard/me.png", app.Screen);
        }

        [Fact]
        public void DashboardEntriesOpenTheirPagesInTheDetail()
        {
            using var app = new AppOnPhone().InTheShell();
            // These contacts are saved straight into the local database. Only the one with status
            // "New" is expected on the contacts page.
            new UserContacts { ContactName = "Kim", MobileNumber = "555", Status = "New" }.Save();
            new UserContacts { ContactName = "Joe", MobileNumber = "556", Status = "Team" }.Save();
            // The list is in the order of the lvDashboard entries. Entry 7 opens the news app
            // rather than a page, so the detail stays on the Dashboard.
            var expected = new[] { typeof(AccountSummaryPage), typeof(BusinessSummaryPage), typeof(View.BRAREVEL.BPpage), typeof(BRAREVEL_EcosystemPage_Droid),
                typeof(BRAREVELCoin_EcosystemPage_Droid), typeof(ContactsMainPage), typeof(View.BRAREVEL.LEOTVPage), typeof(Dashboard), typeof(DownloadsPage), typeof(Feedback) };

            for (int index = 0; index < expected.Length; index++)
            {
                // "menu 0" goes back to the Dashboard before each entry, because the previous
                // entry replaced the detail page.
                app.Do("menu 0", "item lvDashboard " + index);
                Assert.IsType(expected[index], app.Page);
                if (index == 0)
                {
                    Assert.Contains("label: " + AppResources.lbl_online_balance + ": 120.50", app.Screen);
                }
                if (index == 1)
                {
                    Assert.Contains("label: " + AppResources.lbl_left_team + ": 2 / 340.00", app.Screen);
                }
                if (index == 2)
                {
                    app.Do("item products 1");
                    Assert.Contains("open uri: " + App.server_uri + "/shop/P200", Phone.Said);
                }
                if (index == 5)
                {
                    Assert.Contains("0 Kim (555)", app.Screen);
                    Assert.DoesNotContain("Joe", app.Screen);
                }
            }

            // The loop ends on index 9, so the Feedback page is open when the comment is typed and
            // sent.
            Assert.Contains("news app opened", Phone.Said);
            Assert.Equal("", app.Alerts);
            app.Do("type comment Clear and quick", "tap " + AppResources.btn_send);
            Assert.Equal("alert: " + AppResources.dialog_title_success + " | " + AppResources.S0003, app.Alerts);
            // The server appends each accepted feedback object to the received file as one JSON
            // line, so the typed comment shows up there.
            Assert.Contains("\"Comment\":\"Clear and quick\"", File.ReadAllText(app.Received));
        }

        [Fact]
        public void EmptyFeedbackShowsTheServersError()
        {
            using var app = new AppOnPhone().InTheShell();

            // The comment is left empty. The server answers E0004 for a blank Comment before it
            // writes anything, so the received file is never created.
            app.Do("item lvDashboard 9", "tap " + AppResources.btn_send);

            Assert.Equal("alert: " + AppResources.err_title + " | " + AppResources.E0004, app.Alerts);
            Assert.False(File.Exists(app.Received));
        }

        [Fact]
        public void GaugeTapAfterRestartLoadsTheJourneyForTheLevels()
        {
            using var app = new AppOnPhone().InTheShell();
            // Clearing the cached journey and starting again makes the gauge tap fetch the journey
            // from the server instead of reusing the one loaded at login.
            JourneyCacheData.Parent = new BRAREVELParent();
            app.Start();

            app.Do("tap circularGauge");

            var journey = Assert.IsType<Gamification>(app.Page);
            Assert.Equal(new[] { typeof(LevelOnePage), typeof(LevelTwoPage), typeof(LevelWhatsNext) }, journey.Children.Select(page => page.GetType()));
            Assert.Contains("label level1_cong_title: " + AppResources.lbl_congratulations, app.Screen);
            Assert.Contains("label Level2PageMyTeams: ", app.Screen);
            Assert.Contains("label: " + AppResources.msg_levels_open, app.Screen);
        }

        [Fact]
        public void GaugeHasARangePerMilestoneDarkOnceDone()
        {
            // The gauge is built without the app, so only its own data and the stubbed
            // SfCircularGauge are involved.
            var gauge = new LEOSFGuage { Data = new GaugeData { Gl = 1, Mt = 1, Pl = 1 }, circulargauge = new SfCircularGauge() };

            gauge.Proceed();

            var ranges = gauge.circulargauge.Scales.Single().Ranges;
            // There are eleven ranges 8 wide, starting at 0 through 80, then one from 93 that ends
            // at 108.
            Assert.Equal(new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 72, 80, 93 }, ranges.Select(r => (int)r.StartValue));
            Assert.Equal(108, ranges.Last().EndValue);
            var colors = new ProgressColors();
            Assert.Equal(new[] { colors.Level1_DarkColor, colors.Level1_LightColor, colors.Level2_DarkColor, colors.Level2_LightColor, colors.Platinum_DarkColor },
                new[] { 0, 1, 4, 5, 11 }.Select(i => "#" + ranges[i].Color.ToHex().Substring(3).ToLower()));
            // With Gl, Mt and Pl each 1 the percentage comes out as 31, both in the shared
            // GaugeDetail and in the gauge's single header.
            Assert.Equal("31", GaugeDetail.GaugePercentage);
            Assert.Equal("31%", gauge.circulargauge.Headers.Single().Text);
        }

        [Theory]
        [InlineData("1", "1", "1")]
        [InlineData("0", "1", "1")]
        [InlineData("1", "0", "0")]
        public void LevelPagesShowCongratulationsOrTasks(string level1, string level2, string platinum)
        {
            using var app = new AppOnPhone().Start();
            // The levels are set after Start, so each page built below reads these values, not
            // what a login would load.
            JourneyCacheData.Parent = new BRAREVELParent { Level1 = level1, Level2 = level2, Platinum = platinum };
            var all = level1 == "1" && level2 == "1" && platinum == "1";

            var screen = string.Join("", new Page[] { new LevelOnePage(), new LevelTwoPage(), new LevelWhatsNext() }.Select(page =>
            {
                // Each page is made the main page in turn on the phone's thread, and the screen
                // text of all three is joined into one string.
                app.Phone.Run(() => app.Phone.App.MainPage = page);
                return app.Phone.Screen();
            }));

            // Each level shows either its congratulations or its tasks, never both. The closing
            // message depends on all three levels being "1".
            Assert.Equal(level1 == "1", screen.Contains("level1_cong_title"));
            Assert.Equal(level1 != "1", screen.Contains("Level1PageInvite") && screen.Contains("Level1PageGetBRAREVEL"));
            Assert.Equal(level2 == "1", screen.Contains("level2_footer"));
            Assert.Equal(level2 != "1", screen.Contains("Level2PageInvite100") && screen.Contains("level2_page_title"));
            Assert.Equal(all, screen.Contains(AppResources.msg_levels_done));
            Assert.Equal(!all, screen.Contains(AppResources.msg_levels_open));
        }

        [Fact]
        public void DontShowWelcomeAgainSkipsItOnTheNextLogin()
        {
            using var app = new AppOnPhone().Start().LogIn();
            // Menu entry 9 is Logout. The second login must go straight to the shell with the
            // Dashboard, skipping the welcome page.
            app.Do("tap dontShowAgain", "tap " + AppResources.btn_continue);
            Assert.IsType<Dashboard>(app.Page);

            app.Do("menu 9");
            app.LogIn();

            Assert.IsType<MainPage>(app.Phone.App.MainPage);
            Assert.IsType<Dashboard>(app.Page);
        }
    }
}
