/*
 * A device token row in the app's SQLite database; Save inserts or updates it, and Truncate
 * deletes every row in the table.
 */
using System;
using SQLite;
namespace Models
{
	public class DeviceToken
	{
		public DeviceToken()
		{
		}
		[AutoIncrement, PrimaryKey]
		public int ID { get; set; }
		public string DeviceTokenNo { get; set; }
		public DateTime ContactTokenDtTime { get; set; } = DateTime.Now;
			
		public int Save()
		{
			var conn = VelreRex.App.Database;
			// A non-zero ID marks a row that is already stored, so it is updated in place rather
			// than inserted a second time.
			if (this.ID != 0) 
			{
				conn.Update (this);
				conn.Commit();
				return this.ID;
			}
			// The ID returned after the insert is the key that sqlite-net writes back into the
			// AutoIncrement column.
			conn.Insert (this);
			conn.Commit();

			return this.ID;
		}
		public static void Truncate()
		{
			var conn = VelreRex.App.Database;
			string sSql = "DELETE FROM [DeviceToken]";
			try
			{
				conn.Query<UserContacts>(sSql);
			}
			catch (Exception) {}
		}
	}
}
