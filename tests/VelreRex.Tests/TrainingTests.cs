/*
 * Tests the training and privacy policy pages by starting an AppOnPhone for a given platform,
 * putting the page under test at the root of a NavigationPage, and driving it with text commands
 * through Do. Each test then checks which page is showing, what the phone recorded or displayed,
 * or the URL of the page's web view.
 */
using System;
using System.Globalization;
using System.IO;
using Host;
using Xamarin.Forms;
using Xunit;

namespace VelreRex.Tests
{
    public class TrainingTests
    {
        static AppOnPhone Showing(Func<Page> page, string platform = "Android")
        {
            var app = new AppOnPhone(platform: platform).Start();
            // The page is passed as a factory so it is built inside Phone.Run after the app has
            // started, not before.
            app.Phone.Run(() => app.Phone.App.MainPage = new NavigationPage(page()));
            return app;
        }

        /// <summary>
        /// Throws InvalidCastException if the WebView named "local" has a source that is not a URL
        /// source.
        /// </summary>
        static string Source(Page page) => ((UrlWebViewSource)page.FindByName<WebView>("local").Source).Url;

        [Fact]
        public void VideoPlaysInThePhonesPlayerOnAndroid()
        {
            using var app = Showing(() => new TrainingProductsPage());

            app.Do("tap module2_video.png");

            Assert.Contains("play video: " + App.server_uri + "/training/module2.mp4", Phone.Said);
            Assert.IsType<TrainingProductsPage>(app.Page);
        }

        [Fact]
        public void VideoOpensInAVideoViewElsewhere()
        {
            using var app = Showing(() => new TrainingProductsPage(), "iOS");

            app.Do("tap module3_video.png");

            Assert.IsType<VideoView>(app.Page);
            Assert.Contains("web video: " + App.server_uri + "/training/module3.m3u8", app.Screen);
        }

        [Theory]
        [InlineData("module1_short.png", typeof(ShortDescriptionPage), "Content/ShortDescription_en.html")]
        [InlineData("module1_full.png", typeof(FullDescriptionPage), "Content/FullDescription_en.html")]
        public void DescriptionsOpenModallyWithTheirContentAndGoBack(string image, Type page, string content)
        {
            var culture = CultureInfo.CurrentUICulture;
            // The French culture is set only while the page is built and restored right after, so
            // the _en content below is expected under fr-FR.
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            using var app = Showing(() => new TrainingProductsPage());
            CultureInfo.CurrentUICulture = culture;

            app.Do("tap " + image);

            Assert.IsType(page, app.Page);
            var url = Source(app.Page);
            Assert.EndsWith(content, url);
            // The URL must point to a file that exists on disk, not just end with the right name.
            Assert.True(File.Exists(new Uri(url).LocalPath));
            app.Do("toolbar 0");
            Assert.IsType<TrainingProductsPage>(app.Page);
        }

        [Fact]
        public void PrivacyPolicyLoadsItsContentAndGoesBackToTheMarketingSlider()
        {
            using var app = Showing(() => new PrivacyAndPolicy());

            Assert.True(File.Exists(new Uri(Source(app.Page)).LocalPath));
            Assert.EndsWith("Content/PrivacyPolicy_en.html", Source(app.Page));
            app.Do("toolbar 0");

            // Checked on MainPage because going back here must leave a MarketingSlider as the root
            // page.
            Assert.IsType<MarketingSlider>(app.Phone.App.MainPage);
        }
    }
}
