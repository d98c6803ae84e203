using System;
using System.IO;
using Xamarin.Forms;
using SQLite;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex
{
    public class App : Application
    {
        public static string server_uri = "http://127.0.0.1:5080";
        public static string _version = "1.0.0";
        public static string _build_date = "2026-08-01";
        public static TimeSpan CacheValidity = TimeSpan.FromDays(1);
        public static string BarBackgroundColor = "#801970";
        public static Color BarTextColor = Color.White;

        /// <summary>
        /// The stored user as last saved; UserInfo.Save refreshes it.
        /// </summary>
        public static UserInfo UserCache;

        static string databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VelreRex.db3");
        static SQLiteConnection database;

        /// <summary>
        /// The SQLite file; setting it closes the open one and forgets the cached user.
        /// </summary>
        public static string DatabasePath
        {
            get { return databasePath; }
            set
            {
                database?.Close();
                database = null;
                UserCache = null;
                databasePath = value;
            }
        }

        /// <summary>
        /// Opened on first use, with a table for every stored model.
        /// </summary>
        public static SQLiteConnection Database
        {
            get
            {
                if (database == null)
                {
                    database = new SQLiteConnection(databasePath);
                    database.CreateTable<AppInfo>();
                    database.CreateTable<ContactSyncToken>();
                    database.CreateTable<Country>();
                    database.CreateTable<DeviceToken>();
                    database.CreateTable<GaugeData>();
                    database.CreateTable<UserContacts>();
                    database.CreateTable<UserInfo>();
                    database.CreateTable<UserLogs>();
                    database.CreateTable<UserSchedules>();
                }
                return database;
            }
        }

        /// <summary>
        /// A logged-in user starts in the side-menu shell on the Dashboard, anyone else on the
        /// login page.
        /// </summary>
        public App()
        {
            AppInfo.GetAppInfo();
            if (UserInfo.GetUserInfo().LoggedIn.Equals(1))
            {
                MainPage = DashboardShell();
            }
            else
            {
                MainPage = new LoginPage();
            }
        }

        /// <summary>
        /// The side-menu shell with the Dashboard as detail and the menu closed.
        /// </summary>
        public static MainPage DashboardShell()
        {
            MainPage nav = new MainPage();
            nav.Detail = new NavigationPage(new Dashboard()) { BarBackgroundColor = Color.FromHex(BarBackgroundColor), BarTextColor = BarTextColor, };
            nav.IsPresented = false;
            return nav;
        }

        /// <summary>
        /// Checks that the web services run and that this version may still be used; an expired
        /// session has already gone to the login page.
        /// </summary>
        protected override async void OnStart()
        {
            var response = await WSUtils.IsWebservicesRunning();
            if (response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                response = await WSUtils.CustomerAppVersionStatus();
            }
            if (!response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS) && !response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await MainPage.DisplayAlert(AppResources.err_title, response.Message, AppResources.msg_ok);
            }
        }
    }
}
