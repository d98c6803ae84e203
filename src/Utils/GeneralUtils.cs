using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Plugin.DeviceInfo;

using Models;
using VelreRex;
using VelreRex.Resx;

namespace Utils
{
    public static class GeneralUtils
    {
        /// <summary>
        /// The languages AppResources has strings for.
        /// </summary>
        static readonly string[] Languages = { "en" };

        /// <summary>
        /// Sent as User-Agent with every web-service call.
        /// </summary>
        public static string GetAppKey()
        {
            return string.Format("VelreRex/{0}", App._version);
        }

        /// <summary>
        /// The text of a server error code, or the code itself when AppResources has no such key.
        /// </summary>
        public static string GetTranslatedText(string code)
        {
            return AppResources.ResourceManager.GetString(code, AppResources.Culture) ?? code;
        }

        /// <summary>
        /// Status "2" means the server no longer knows the session: the login page replaces the
        /// root and tells the user.
        /// </summary>
        public static void ValidateSessionExpiry(string status)
        {
            if (status.Equals("2"))
            {
                Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = new LoginPage(true));
            }
        }

        /// <summary>
        /// Clears the stored login; the user row itself stays.
        /// </summary>
        public static void Logout()
        {
            var user = UserInfo.GetUserInfo();
            user.LoggedIn = 0;
            user.TokenID = null;
            user.Password = null;
            user.Save();
        }

        public static Task SetMainPage(Page page)
        {
            Application.Current.MainPage = page;
            return Task.FromResult(true);
        }

        /// <summary>
        /// With stored set, the id saved with the user when there is one; otherwise the device's.
        /// </summary>
        public static string GetDeviceId(bool stored = true)
        {
            var id = stored ? UserInfo.GetUserInfo().DeviceID : null;
            return String.IsNullOrEmpty(id) ? CrossDeviceInfo.Current.Id : id;
        }

        /// <summary>
        /// The neutral culture of the device's language when the app has strings for it, else
        /// English.
        /// </summary>
        public static CultureInfo GetCurrentCultureInfo()
        {
            var culture = CultureInfo.CurrentUICulture;
            var neutral = culture.IsNeutralCulture ? culture : culture.Parent;
            return GetCultureInfoByLangCode(neutral.Name.ToLower());
        }

        public static void SetLocaleByCode(string code)
        {
            AppResources.Culture = GetCultureInfoByLangCode(code);
        }

        public static CultureInfo GetCultureInfoByLangCode(string code)
        {
            return new CultureInfo(Languages.Contains(code) ? code : "en");
        }

        /// <summary>
        /// Video links of the training modules for the phone's own player.
        /// </summary>
        public static Dictionary<string, string> GetTrainingProductLinks()
        {
            return TrainingProductLinks("mp4");
        }

        /// <summary>
        /// Video links of the training modules as streams a web view plays.
        /// </summary>
        public static Dictionary<string, string> GetTrainingProductLinksIOS()
        {
            return TrainingProductLinks("m3u8");
        }

        static Dictionary<string, string> TrainingProductLinks(string format)
        {
            return Enumerable.Range(1, 3).ToDictionary(n => "module" + n, n => string.Format("{0}/training/module{1}.{2}", App.server_uri, n, format));
        }
    }
}
