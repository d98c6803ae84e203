/*
 * Stores tracked phone contacts in SQLite. Each has a text Status such as New, Invite, Pending or
 * Team, plus integer flags such as Synced and TokenRecived. The static methods select rows by
 * status, number or name, count them, or update status and token flags in bulk. Most queries
 * return an empty list or 0 when the database throws, while the two update methods and the
 * instance Delete let exceptions reach the caller. GetAllStatesCount also turns raw status values
 * into display labels through UserContactState.
 */
using System;
using System.Collections.Generic;

using SQLite;
using Xamarin.Forms;
using VelreRex;
using Data;

namespace Models
{
    public class UserContacts
    {
        public UserContacts() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string MobileNumber { get; set; }
        public string ContactName { get; set; }
        public string Status { get; set; }
        public DateTime InviteDateTime { get; set; }
        /// <summary>
        /// The queries below test this field for 0 and 1.
        /// </summary>
        public int Synced { get; set; }
        public int InvitationCount { get; set; }
        public int CanDelete { get; set; }
        public string image_path { get; set; }
        public int CanResend { get; set; }
        public string IngoreType { get; set; }
        /// <summary>
        /// UpdateContactTokenStatus sets this in bulk for all rows whose Status is New.
        /// </summary>
        public int TokenRecived { get; set; }
        public string NativeId { get; set; }
        public string OriginalNumber { get; set; }

        /// <summary>
        /// An ID of 0 means the row is not stored yet. After an insert, this returns the new key,
        /// which SQLite-net writes into ID.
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
        /// Deletes the row whose primary key equals id, which need not be this instance's own row,
        /// and returns the number of rows removed.
        /// </summary>
        public int Delete(int id)
        {
            return App.Database.Delete<UserContacts>(id);
        }

        public static IEnumerable<UserContacts> GetAllUserContacts()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts] ORDER BY [Status], [ContactName], [MobileNumber] ");
            try
            {
                return db.Query<UserContacts>(sql);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }

        /// <summary>
        /// Loads every row and counts the list; returns 0 when the query throws.
        /// </summary>
        public static int GetUserContactsCount()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts]");
            try
            {
                return db.Query<UserContacts>(sql).Count;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// GROUP BY name and number collapses duplicates, so two rows for Ana with number 555 and
        /// the same status come back as one. SQLite takes the other columns of that row from one
        /// member of the group.
        /// </summary>
        public static IEnumerable<UserContacts> GetUserContactsByStatus(string status)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [UserContacts] WHERE [Status] = ? GROUP BY [ContactName], [MobileNumber] ORDER BY [Status], [ContactName], [MobileNumber] ";
            try
            {
                return db.Query<UserContacts>(sql, status);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }

        /// <summary>
        /// Only rows still marked New with Synced 0 are returned.
        /// </summary>
        public static IEnumerable<UserContacts> GetUnsyncedNewContacts()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts] WHERE [Status] = 'New' and [Synced] = 0 ORDER BY [Status], [ContactName], [MobileNumber] ");
            try
            {
                return db.Query<UserContacts>(sql);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }
        /// <summary>
        /// Counts Invite rows that are not yet synced, not every Invite row.
        /// </summary>
        public static int GetInviteCount()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts] WHERE [Status] = 'Invite' and [Synced] = 0 ");
            try
            {
                return db.Query<UserContacts>(sql).Count;
            }
            catch (Exception ex)
            {
                return 0;
            }

        }
        /// <summary>
        /// Delegates to GetContactsCountByStatus with the Pending status.
        /// </summary>
        public static int GetInvitationSentCount()
        {
            return GetContactsCountByStatus("Pending");
        }
        /// <summary>
        /// Picks New rows regardless of Synced, capped at count. With no ORDER BY, which rows are
        /// chosen is not defined. SQLite treats a negative LIMIT as no limit, so -1 returns every
        /// New row and 0 returns none.
        /// </summary>
        public static IEnumerable<UserContacts> GetUnSyncedContacts(int count)
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts] WHERE [Status] = 'New' LIMIT {0} ", count);

            try
            {
                return db.Query<UserContacts>(sql);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }

        public static IEnumerable<UserContacts> GetUserContactsByNumber(string mobileNumber)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [UserContacts] WHERE [MobileNumber] = ? ORDER BY [Status], [ContactName], [MobileNumber] ";
            try
            {
                return db.Query<UserContacts>(sql, mobileNumber);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }

        public static IEnumerable<UserContacts> GetUserContactsByNumberAndName(string mobileNumber, string name)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [UserContacts] WHERE [MobileNumber] = ? AND [ContactName] = ? ORDER BY [Status], [ContactName], [MobileNumber] ";
            try
            {
                return db.Query<UserContacts>(sql, mobileNumber, name);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }

        /// <summary>
        /// Updates every row with this exact number, so duplicate entries of one number all change
        /// status together.
        /// </summary>
        public static void UpdateUserContactStatus(string number, string status)
        {
            var db = App.Database;
            var sql = "UPDATE [UserContacts] SET [Status] = ? WHERE [MobileNumber] = ? ";
            db.Execute(sql, status, number);
        }
        /// <summary>
        /// Applies tokenStatus to every row whose Status is New, not to a single contact.
        /// </summary>
        public static void UpdateContactTokenStatus(int tokenStatus)
        {
            var db = App.Database;
            var sql = string.Format("UPDATE [UserContacts] SET [TokenRecived] = {0} WHERE [Status] = 'New' ", tokenStatus);
            db.Execute(sql);
        }

        /// <summary>
        /// Returns the count of rows with Synced = 1, not the rows themselves.
        /// </summary>
        public static int GetSyncedUserContacts()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [UserContacts] WHERE [Synced] = 1");
            try
            {
                return db.Query<UserContacts>(sql).Count;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Removes all contacts. A failure is swallowed with no signal to the caller.
        /// </summary>
        public static void Truncate()
        {
            var db = App.Database;
            var sql = "DELETE FROM [UserContacts]";
            try
            {
                db.Query<UserContacts>(sql);
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Counts rows per Status and relabels them for display: Pending becomes FOLLOW UP, Team
        /// becomes JOINED, and any other value is uppercased, so New becomes NEW. Rows with a null
        /// or empty status are dropped, and an empty list is returned if the query throws.
        /// </summary>
        public static IEnumerable<UserContactState> GetAllStatesCount()
        {
            var db = App.Database;
            // The aliases map the result columns onto the Status and Count properties of
            // UserContactState.
            var sql = "SELECT [Status] as 'Status', count(*) AS 'Count' FROM [UserContacts] GROUP BY [Status]";
            IList<UserContactState> ucs = new List<UserContactState>();
            try
            {
                foreach (UserContactState s in db.Query<UserContactState>(sql))
                {
                    if (!String.IsNullOrEmpty(s.Status))
                    {
                        if (s.Status.Equals("Pending"))
                            s.Status = "FOLLOW UP";
                        else if (s.Status.Equals("Team"))
                            s.Status = "JOINED";

                        s.Status = s.Status.ToUpper();
                        ucs.Add(s);
                    }
                }
                return ucs;
            }
            catch (Exception ex)
            {

                return ucs;
            }
        }
        /// <summary>
        /// Counts by loading all rows with the given status; returns 0 on error.
        /// </summary>
        public static int GetContactsCountByStatus(string status)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [UserContacts] WHERE [Status] = ? ";
            try
            {
                return db.Query<UserContacts>(sql, status).Count;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// Matches on the last nine characters of both numbers, so +15551234567 and 5551234567
        /// match because both end in 551234567. The name must still match exactly.
        /// </summary>
        public static IEnumerable<UserContacts> GetUserContactsByNumberAndName2(string mobileNumber, string name)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [UserContacts] WHERE substr([MobileNumber],-9) = substr(?,-9) AND [ContactName] = ? ORDER BY [Status], [ContactName], [MobileNumber] ";
            try
            {
                return db.Query<UserContacts>(sql, mobileNumber, name);
            }
            catch (Exception ex)
            {
                return new List<UserContacts>();
            }
        }
    }

    /// <summary>
    /// Receives one row of GetAllStatesCount: a status label and how many contacts have it.
    /// </summary>
    public class UserContactState
    {
        public string Status { get; set; }
        public int Count { get; set; }

        public UserContactState() { }
    }
}
