/*
 * Keeps a row of contact-sync timing in SQLite: when contacts were last synced and loaded, plus a
 * FirstSync flag. The row is created with current times on first read.
 */
using System;

using SQLite;
using Xamarin.Forms;
using VelreRex;

namespace Models
{
    public class UserSchedules
    {
        public UserSchedules() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public DateTime ContactSyncDtTime { get; set; }
        public DateTime ContactLoadDtTime { get; set; }
        public int FirstSync { get; set; }

        /// <summary>
        /// Returns the first row. On an empty table First throws, and the catch inserts a row with
        /// both times set to now and FirstSync 0. Any other database error also leads to a new row.
        /// </summary>
        public static UserSchedules GetContactSyncedFirst()
        {
            SQLiteConnection db = App.Database;
            try
            {

                return db.Table<UserSchedules>().First();
            }
            catch (Exception ex)
            {
                UserSchedules us = new UserSchedules
                {
                    ContactSyncDtTime = DateTime.Now,
                    ContactLoadDtTime = DateTime.Now,
                    FirstSync = 0
                };
                us.Save();

                return us;
            }
        }

        /// <summary>
        /// An ID of 0 inserts and returns the new key; any other ID updates that row.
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
        /// Deletes all rows, so the next GetContactSyncedFirst call creates a fresh default row.
        /// Errors are swallowed.
        /// </summary>
        public static void Truncate()
        {
            var db = App.Database;
            var sql = "DELETE FROM [UserSchedules]";
            try
            {
                db.Query<UserSchedules>(sql);
            }
            catch (Exception ex)
            {

            }
        }
    }
}
