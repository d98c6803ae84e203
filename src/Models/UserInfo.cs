/*
 * Keeps the local user profile in SQLite and mirrors the saved row in App.UserCache. GetUserInfo
 * serves the cache first, then the first stored row. When neither is available, it builds a
 * default profile from the device and current culture and saves it. Save writes the row and
 * reloads it by ID into App.UserCache, so later GetUserInfo calls return that reloaded copy.
 */
using System;

using SQLite;
using Xamarin.Forms;
using Utils;
using static VelreRex.Vars;
using VelreRex;
using Plugin.DeviceInfo;

namespace Models
{
    public class UserInfo
    {
        public UserInfo() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int LoggedIn { get; set; }
        public int Verified { get; set; }
        public int DeviceTypeId { get; set; }
        public int DontShowWelcome { get; set; }
        public int CanSendLog { get; set; }
        public int IsContactSynced { get; set; }

        public string UserName { get; set; }
        public string DeviceID { get; set; }
        public string DeviceToken { get; set; }
        public string TokenID { get; set; }
        public string CurrLang { get; set; }
        public string Password { get; set; }
        public string CustomerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string CountryID { get; set; }
        public string MobileNumber { get; set; }
        public string GiftCode { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceName { get; set; }
        public string SystemName { get; set; }
        public string InvitedBy { get; set; }
        public string SyncCountryCode { get; set; }
        public string SyncCountryID { get; set; }
        public string ProfilePic { get; set; }
        public string FrameName { get; set; }
        public string UpdatedAt { get; set; }

        /// <summary>
        /// Returns App.UserCache when set, without reading the database. Otherwise First throws on
        /// an empty table and the catch creates the profile. Any other exception here also leads to
        /// a new default row being inserted.
        /// </summary>
        public static UserInfo GetUserInfo()
        {
            SQLiteConnection db = App.Database;
            try
            {
                if (App.UserCache != null)
                {
                    return App.UserCache;
                }

                return db.Table<UserInfo>().First();
            }
            catch (Exception ex)
            {
                string deviceType = Device.OS.ToString();
                UserInfo us = new UserInfo();
                us.CurrLang = GeneralUtils.GetCurrentCultureInfo().Name.ToLower();
                us.DeviceName = CrossDeviceInfo.Current.Version;
                us.DeviceModel = CrossDeviceInfo.Current.Model;
                us.SystemName = CrossDeviceInfo.Current.Platform.ToString();
                us.IsContactSynced = 0;
                us.ProfilePic = "";
                // On Android the device type ID comes from the platform service and the profile
                // picture starts as the transparent frame. Every other platform gets device type 1
                // and an empty picture.
                if (Device.OS == TargetPlatform.Android)
                {
                    us.ProfilePic = "frame_transparent.png";
                    us.DeviceTypeId = DependencyService.Get<IAndroidDeviceType>().GetDeviceTypeID();
                }
                else
                {
                    us.DeviceTypeId = 1;
                }

                // Applies the detected language before the profile is saved.
                GeneralUtils.SetLocaleByCode(us.CurrLang);
                GeneralUtils.GetCultureInfoByLangCode(us.CurrLang);
                us.Save();

                return us;
            }
        }

        /// <summary>
        /// Both branches end by loading the row back by ID into App.UserCache, so the cache matches
        /// what was written. For a new row, that ID is the key assigned on Insert.
        /// </summary>
        public int Save()
        {
            SQLiteConnection db = App.Database;
            if (this.ID != 0)
            {
                db.Update(this);
                db.Commit();
                App.UserCache = this.GetUserInfo(this.ID);
                return this.ID;
            }
            else
            {
                db.Commit();
                db.Insert(this);
                App.UserCache = this.GetUserInfo(this.ID);
                return this.ID;
            }
        }

        /// <summary>
        /// Reads by primary key; SQLite-net's Get throws when no row has that key.
        /// </summary>
        public UserInfo GetUserInfo(int id)
        {
            return App.Database.Get<UserInfo>(id);
        }
    }
}
