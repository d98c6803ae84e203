/*
 * Stores a row of application metadata (name, version, install time, build date) in the local
 * SQLite database and creates that row on first read.
 */
using System;

using SQLite;
using Xamarin.Forms;
using VelreRex;

namespace Models
{
    public class AppInfo
    {
        public AppInfo() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string AppName { get; set; }
        public string Verion { get; set; }
        public DateTime InstallDate { get; set; }
        public string BuildDate { get; set; }

        /// <summary>
        /// An ID of 0 inserts a new row, and the generated key is written back into ID and
        /// returned. Any other ID updates the existing row.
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
        /// Returns the first row. On an empty table First throws, and the catch inserts a row with
        /// the running app's version and build date and an InstallDate of now. Any other database
        /// error also lands in the catch and inserts a new row.
        /// </summary>
        public static AppInfo GetAppInfo()
        {
            SQLiteConnection db = App.Database;
            try
            {
                return db.Table<AppInfo>().First();
            }
            catch (Exception ex)
            {
                AppInfo ui = new AppInfo
                {
                    AppName = "VelreRex",
                    Verion = App._version,
                    InstallDate = DateTime.Now,
                    BuildDate = App._build_date
                };
                ui.Save();

                return ui;
            }
        }
    }
}
