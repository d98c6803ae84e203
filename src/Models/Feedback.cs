/*
 * Gathers device details for a feedback submission; the constructor copies the type, model and
 * name from the stored user info and leaves every other field empty for the caller to fill.
 */
using Xamarin.Forms;

namespace Models
{
	public class Feedback
	{
		public string DeviceTypeId { get; set; }
		public string Make { get; set; }
		public string Model { get; set; }
		public string OSVersion { get; set; }
		public string Resolution { get; set; }
		public string Comment { get; set; }
		public string Screen { get; set; }

		public Feedback()
		{
			var userInfo = UserInfo.GetUserInfo ();
			DeviceTypeId = userInfo.DeviceTypeId.ToString ();
			Model = userInfo.DeviceModel;
			OSVersion = userInfo.DeviceName;
			Screen = string.Empty;
			Comment = string.Empty;
			Resolution = string.Empty;
			Make = string.Empty;

			// Make is set only on iOS; on other platforms it stays empty.
			if (Device.OS == TargetPlatform.iOS)
			{
				Make = "Apple";
			}
		}
	}
}
