/*
 * Records log entries in SQLite, each stamped with the current user's name and its creation time,
 * and can list or clear them.
 */
using System;
using System.Collections.Generic;

using SQLite;
using Xamarin.Forms;
using VelreRex;

namespace Models
{
    public class UserLogs
    {
        /// <summary>
        /// Reads the user through UserInfo.GetUserInfo, which can insert a default user row if none
        /// exists. The name is copied now, so later changes to the user do not alter this entry.
        /// </summary>
        public UserLogs() {
            UserInfo user = UserInfo.GetUserInfo();
            UserName = user.UserName;
            LogDate = DateTime.Now;
        }

        /// <summary>
        /// Stamps the entry the same way as the parameterless constructor and fills in data, event
        /// and type at once.
        /// </summary>
        public UserLogs(String logData, String logEvent, String logType)
        {
            UserInfo user = UserInfo.GetUserInfo();
            UserName = user.UserName;
            LogDate = DateTime.Now;
            LogData = logData;
            LogEvent = logEvent;
            LogType = logType;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string UserName { get; set; }
        public DateTime LogDate { get; set; }
        public string LogData { get; set; }
        public string LogEvent { get; set; }
        public string LogType { get; set; }

        /// <summary>
        /// A second Save updates the same row, because the first insert set ID; WSUtils relies on
        /// this to overwrite an entry.
        /// </summary>
        public int Save()
        {
            SQLiteConnection db = App.Database;
            if (this.ID != 0)
            {
                db.Update(this);
                db.Commit();
                return this.ID;
            }
            else
            {
                db.Insert(this);
                db.Commit();
                return this.ID;
            }
        }

        /// <summary>
        /// Returns all log rows in insertion order.
        /// </summary>
        public static IEnumerable<UserLogs> GetAllUserLogs()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserLogs] ORDER BY [ID]");
            try
            {
                return db.Query<UserLogs>(sql);
            }
            catch (Exception ex)
            {
                return new List<UserLogs>();
            }
        }

        /// <summary>
        /// Clears all log rows; errors are swallowed.
        /// </summary>
        public static void Truncate()
        {
            var db = App.Database;
            var sql = "DELETE FROM [UserLogs]";
            try
            {
                db.Query<UserContacts>(sql);
            }
            catch (Exception ex)
            {

            }
        }
    }
}
