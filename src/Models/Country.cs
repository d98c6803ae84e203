/*
 * Caches a country list in SQLite and reads it back sorted by name, then by code. Lookups by id
 * use the string column CountryId, not the numeric primary key ID. GetCountryByName returns an
 * empty list on error, while the other queries let database exceptions reach the caller.
 */
using System;
using System.Collections.Generic;

using SQLite;
using Xamarin.Forms;
using VelreRex;

namespace Models
{
    public class Country
    {
        public Country() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string CountryId { get; set; }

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

        public static IEnumerable<Country> GetAllCountries()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [Country] ORDER BY [CountryName], [CountryCode] ");
            return db.Query<Country>(sql);
        }

        /// <summary>
        /// Counts by loading every row and taking the list's Count, so the cost grows with the
        /// table; the ORDER BY does not change the result.
        /// </summary>
        public static int GetCountryCount()
        {
            var db = App.Database;
            var sql = string.Format("SELECT * FROM [Country] ORDER BY [CountryName], [CountryCode] ");
            return db.Query<Country>(sql).Count;
        }

        /// <summary>
        /// CountryId is compared as text, so 7 and 07 are different values.
        /// </summary>
        public static List<Country> GetCountryByCountryID(string id)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [Country] WHERE [CountryId] = ? ORDER BY [CountryName], [CountryCode]";
            return db.Query<Country>(sql, id);
        }

        /// <summary>
        /// Any database exception here gives an empty list instead of propagating.
        /// </summary>
        public static List<Country> GetCountryByName(string name)
        {
            try
            {
                var db = App.Database;
                var sql = "SELECT * FROM [Country] WHERE [CountryName] = ? ORDER BY [CountryName], [CountryCode]";
                return db.Query<Country>(sql, name);
            }
            catch (Exception ex)
            {
                return new List<Country>();
            }
        }

        /// <summary>
        /// Gives the number of rows with this CountryId, or 0 when no row has it.
        /// </summary>
        public static int GetCountryCountByID(string id)
        {
            var db = App.Database;
            var sql = "SELECT * FROM [Country] WHERE [CountryId] = ? ORDER BY [CountryName], [CountryCode]";
            return db.Query<Country>(sql, id).Count;
        }
    }
}
