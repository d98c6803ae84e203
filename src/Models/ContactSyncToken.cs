/*
 * Persists contact-sync tokens in SQLite, each with its creation time and an integer
 * TokenResponse. The lookups return an empty list when a query throws.
 */
using System;
using System.Collections.Generic;

using SQLite;
using Xamarin.Forms;
using VelreRex;

using static VelreRex.Vars;

namespace Models
{
    public class ContactSyncToken
    {
        /// <summary>
        /// Stamps the creation time, which is stored with the row when it is saved.
        /// </summary>
        public ContactSyncToken() {
            try
            {
                ContactTokenDtTime = DateTime.Now;
            }catch (Exception exp) { }
        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string ContactToken { get; set; }
        public int TokenResponse { get; set; }
        public DateTime ContactTokenDtTime { get; set; }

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
        /// Returns at most one row: the token with the highest ID among those whose TokenResponse
        /// is still 0. Returns an empty list when none match or the query throws.
        /// </summary>
        public static IEnumerable<ContactSyncToken> GetContactSyncTokens()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [ContactSyncToken] WHERE [TokenResponse] = 0 ORDER BY ID DESC LIMIT 1 ");
            try
            {
                return db.Query<ContactSyncToken>(sql);
            }
            catch (Exception ex)
            {
                return new List<ContactSyncToken>();
            }
        }

        /// <summary>
        /// Matches the token through a bound parameter. Several rows come back if the same token
        /// was saved more than once.
        /// </summary>
        public static IEnumerable<ContactSyncToken> GetContactSyncByTokens(string token)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [ContactSyncToken] WHERE [ContactToken] = ? ";
            try
            {
                return db.Query<ContactSyncToken>(sql, token);
            }
            catch (Exception ex)
            {
                return new List<ContactSyncToken>();
            }
        }

        /// <summary>
        /// Deletes every row. Any database error is swallowed, so the caller gets no sign of
        /// failure.
        /// </summary>
        public static void Truncate()
        {
            var db = App.Database;
            var sql = "DELETE FROM [ContactSyncToken]";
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
