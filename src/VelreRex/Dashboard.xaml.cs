/*
 * Builds the home dashboard: it shows the user's name, profile picture and rank gauge, and a fixed
 * ten-entry menu. Each menu entry swaps the master-detail root's detail page. The constructor
 * fills `dashboard` through FillData, and the list displays that same list instance.
 * OnListItemTapped maps a tapped item back to its position in that list and calls one navigation
 * method per position. The profile picture is refreshed from UserInfo in OnAppearing on Android,
 * and from an "UpdateProfilePicMessage" broadcast on every platform.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using VelreRex.Messages;
using Syncfusion.SfGauge.XForms;
using Xamarin.Forms.Xaml;
using VelreRex.Resx;
using Syncfusion.ListView.XForms;
using VelreRex.Models;
using VelreRex.View.EarningsVisualizer;
using VelreRex.View.BRAREVEL;
using Xamarin.Forms.Internals;
using VelreRex.View;
using ModernHttpClient;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

using Models;
using Plugin.DeviceInfo;
using Data;
using Xamarin.Forms.PlatformConfiguration;
using VelreRex.Controls;

namespace VelreRex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dashboard : ContentPage
    {              
        public string UserProfilePic { get; set; }
        public string UserProfilePicFrame { get; set; }
        public string isIOS { get; set; }

        /// <summary>
        /// Menu rows in display order; OnListItemTapped relies on this order, because it resolves a
        /// tap to an index here.
        /// </summary>
        List<BRAREVELDashboardM> dashboard = new List<BRAREVELDashboardM>();

        public Dashboard()
        {

            InitializeComponent();

            Title = AppResources.lbl_menu;

            lblTitle.Text = AppResources.lbl_home;


            var userInfo = UserInfo.GetUserInfo();
            UserProfilePic = userInfo.ProfilePic;
            // Android gives the stored value directly to the image. Other platforms wrap it in a
            // cached UriImageSource, and only when it is non-empty, so an empty value leaves the
            // image unset; new Uri throws if the value is not an absolute URI.
            if (Device.RuntimePlatform == "Android")
            {
                profile_pic.Source = userInfo.ProfilePic;
            }
            else if (!string.IsNullOrEmpty(UserProfilePic))
            {
                var source = new UriImageSource();
                source.Uri = new Uri(UserProfilePic);
                source.CacheValidity = App.CacheValidity;
                source.CachingEnabled = true;
                profile_pic.Source = source;
            }
                // This offset is applied on every platform, outside the picture branches.
                circularGauge.Margin = new Thickness(-38, -58, 0, -52);

            MessagingCenter.Subscribe<DownloadMessage>(this, "UpdateProfilePicMessage", (message) =>
            {
                // A message with a null or empty Url is ignored and the current picture is kept.
                if (!string.IsNullOrEmpty(message.Url))
                {
                    profile_pic.Source = ImageSource.FromFile(message.Url);
                }

            });

            // Data and the gauge control are both assigned before Proceed is called. currentRank
            // below is read from the same Data object afterwards.
            LEOSFGuage gauge = new LEOSFGuage();
            gauge.Data = InitData();
            gauge.circulargauge = circularGauge;
            gauge.Proceed();
            firstLastName.Text = userInfo.FirstName + " " + userInfo.LastName;
            currentRank.Text = gauge.Data.CurrentRank;

            FillData();

            // The list is bound to the same instance that OnListItemTapped casts back to
            // List<BRAREVELDashboardM>; assigning another collection type would make that cast
            // return null.
            lvDashboard.ItemsSource = dashboard;
            BindingContext = this;
        }

        /// <summary>
        /// Each entry's position sets its branch in OnListItemTapped, so the account summary is
        /// index 0 and feedback is index 9. Inserting or reordering a row here changes which page a
        /// tap opens unless the index checks are updated to match. It is called once, from the
        /// constructor.
        /// </summary>
        public void FillData()
        {
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.lbl_account_summary });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.lbl_business_summary });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.lbl_buy_products });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.lbl_brarevel_ecosystem });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.lbl_leocoin_ecosystem });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.pg_add_member });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.pg_brarevel_tv });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.pg_brarevel_news });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.pg_download });
            dashboard.Add(new BRAREVELDashboardM { pg_name = AppResources.pg_feedback_title });
        }

        void OnListItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // IndexOf gives -1 when the tapped item is not in the list. That value, like any index
            // above 9, matches no branch, so the tap does nothing.
            int index = (lvDashboard.ItemsSource as List<BRAREVELDashboardM>).IndexOf(e.ItemData as BRAREVELDashboardM);

            if (index.Equals(0))
            {
                AccountSummary(); //redirect to Account Summary
                return;
            }

            if (index.Equals(1))
            {
                BusinessSummary(); // redirect to Business Summary
                return;
            }

            if (index.Equals(2))
            {
                BuyProducts(); // redirect to Buy Products
                return;
            }

            if (index.Equals(3))
            {
                Brarevel_EcoSystem(); // redirect to Brarevel Ecosystem
                return;
            }

            if (index.Equals(4))
            {
                CoinEcoSystem(); // redirect to Brarevel Coin Ecosystem
                return;
            }

            if (index.Equals(5))
            {
                Home(); // redirect to Add Member
                return;
            }

            if (index.Equals(6))
            {
                BRAREVEL_Tv(); // redirect to BRAREVEL TV
                return;
            }

            if (index.Equals(7))
            {
                BRAREVEL_News(); // redirect to BRAREVEL News
                return;
            }

            if (index.Equals(8))
            {
                Downloads(); // redirect to Download
                return;
            }
            
            if (index.Equals(9))
            {
                Feedback(); // redirect to Feedback
                return;
            }
        }

        private void BuyProducts()
        {
            // The cast throws InvalidCastException if the application's main page is not a
            // MainPage. The same pattern recurs in each navigation method below. Assigning a new
            // NavigationPage to Detail replaces the detail page shown before it.
            var rootPage = (MainPage)Application.Current.MainPage;
            Page page = new NavigationPage(new BPpage());
            rootPage.Detail = page;
        }

        void BrarevelBalance()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page = new NavigationPage(new Balance());
            rootPage.Detail = page;
        }

        void AccountSummary()
        {
            var rootPage = (MainPage)Application.Current.MainPage;
            Page page = new NavigationPage(new AccountSummaryPage());
            rootPage.Detail = page;
        }

        void BusinessSummary()
        {
            var rootPage = (MainPage)Application.Current.MainPage;
            Page page = new NavigationPage(new BusinessSummaryPage());
            rootPage.Detail = page;
        }

        private void CoinEcoSystem()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page;
            // iOS gets one page class; Android and every other platform get the _Droid variant.
            if (Device.OS == TargetPlatform.iOS)
            {
                page = new NavigationPage(new BRAREVELCoin_EcosystemPage());
                rootPage.Detail = page;
            }
            else
            {
                page = new NavigationPage(new BRAREVELCoin_EcosystemPage_Droid());
                rootPage.Detail = page;
            }
        }

        private void Brarevel_EcoSystem()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page;
            if (Device.OS == TargetPlatform.iOS)
            {
                page = new NavigationPage(new BRAREVEL_EcosystemPage());
                rootPage.Detail = page;
            }
            else
            {
                page = new NavigationPage(new BRAREVEL_EcosystemPage_Droid());
                rootPage.Detail = page;
            }
        }

        private async void Home()
        {
            // Both contact-count calls run before navigation. The second uses the same "New"
            // status that is passed to ContactsMainPage.
            UserContacts.GetUserContactsCount();
            UserContacts.GetContactsCountByStatus("New");

            var rootPage = (MainPage)Application.Current.MainPage;
            Page page = new NavigationPage(new ContactsMainPage("New"));
            rootPage.Detail = page;
        }

        private async void Gamification(object sender, EventArgs e)
        {
            // Unlike the menu handlers, this pushes onto this page's own navigation stack and
            // leaves the detail page in place.
            await Navigation.PushAsync(new Gamification(true));
        }

        private void RedirectTo(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Every space becomes a line break, so "Account Summary" becomes "Account" and "Summary"
        /// on two lines, and two spaces give two breaks.
        /// </summary>
        public string formattedText(string str)
        {
            return str.Replace(" ", Environment.NewLine);
        }

        private void Feedback()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page = new NavigationPage(new Feedback());
            rootPage.Detail = page;
        }

        private void Downloads()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page = new NavigationPage(new DownloadsPage());
            rootPage.Detail = page;
        }


        private void BRAREVEL_Tv()
        {
            var rootPage = (MainPage)Application.Current.MainPage;

            Page page = new NavigationPage(new LEOTVPage());
            rootPage.Detail = page;
        }

        private void BRAREVEL_News()
        {
            // Resolves the platform implementation through DependencyService and calls it; the
            // detail page is not changed.
            DependencyService.Get<VelreRex.Interfaces.IOpenBrarevelNewsApp>().OpenVelreRex();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs each time the page appears, so a picture changed elsewhere shows on return.
            // Other platforms keep the cached source set in the constructor or by the message.
            if (Device.OS == TargetPlatform.Android)
            {
                var userInfo = UserInfo.GetUserInfo();
                profile_pic.Source = userInfo.ProfilePic;
            }
        }

        /// <summary>
        /// Delegates to GaugeData.GetGaugeData; the constructor hands its result to the gauge
        /// before Proceed.
        /// </summary>
        public GaugeData InitData()
        {
            return GaugeData.GetGaugeData();
        }
    }
}
