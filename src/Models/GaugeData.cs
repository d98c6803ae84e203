using System;

using SQLite;
using VelreRex;

namespace Models
{
    /// <summary>
    /// The journey milestones the progress gauge shows, one flag each (1 done, 0 not yet), kept as
    /// a single row.
    /// </summary>
    public class GaugeData
    {
        public GaugeData() { }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int Gl { get; set; }
        public int Ve { get; set; }
        public int Lm { get; set; }
        public int Inv { get; set; }
        public int Mt { get; set; }
        public int Inv10 { get; set; }
        public int Fu { get; set; }
        public int Inv100 { get; set; }
        public int Br { get; set; }
        public int Sl { get; set; }
        public int Go { get; set; }
        public int Pl { get; set; }
        public string CurrentRank { get; set; }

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
        /// Returns the first row, or a new unsaved one with every milestone at 0.
        /// </summary>
        public static GaugeData GetGaugeData()
        {
            SQLiteConnection db = App.Database;
            try
            {
                return db.Table<GaugeData>().First();
            }
            catch (Exception)
            {
                return new GaugeData();
            }
        }
    }
}
