/*
 * Shared, app-wide settings for a progress gauge: four colours, a percentage held as text, and a
 * weight for each milestone step. The static constructor runs once before first use and sets every
 * default. All properties are writable, so any code can change them for every later reader.
 */
using Xamarin.Forms;

namespace Models
{
	public static class GaugeDetail
	{
		public static Color GaugeLightColor { get; set; }
		public static Color GaugeDarkColor { get; set; }
		public static Color GaugeNoColor { get; set; }
		public static Color GaugeTextColor { get; set; }
		public static string GaugePercentage { get; set; }

		public static int PercentageGetBrarevel { get; set; }

		public static int PercentageVerifyEmail { get; set; }

		public static int PercentageBrarevelMember { get; set; }

		public static int PercentageInvite { get; set; }

		public static int PercentageMyTeam { get; set; }

		public static int PercentageInvite10 { get; set; }

		public static int PercentageFollowUp { get; set; }

		public static int PercentageInvite100 { get; set; }

		public static int PercentageBronze { get; set; }
		public static int PercentageSilver { get; set; }

		public static int PercentageGold { get; set; }
		public static int PercentagePlatinum { get; set; }

		static GaugeDetail()
		{
			GaugeLightColor = Color.LightCyan;
			GaugeDarkColor = Color.DarkCyan;
			GaugeNoColor = Color.Gray;
			GaugeTextColor = Color.FromHex("#ededed");
			GaugePercentage = "0";

			// Each of the four early steps weighs 8, and the next four steps below also take 8
			// each.
			int per = 8;
			PercentageInvite = per;
			PercentageBrarevelMember = per;
			PercentageVerifyEmail = per;
			PercentageGetBrarevel = per;

			int nextper = 8;

			PercentageInvite100 = nextper;
			PercentageFollowUp = nextper;
			PercentageInvite10 = nextper;
			PercentageMyTeam = nextper;

			// Bronze and Silver also weigh 8, while Gold and Platinum weigh 13 and 15.
			int nextnextper = 8;

			PercentageSilver = nextnextper;
			PercentageBronze = nextnextper;
			PercentageGold = 13;
			PercentagePlatinum = 15;
		}
	}
}
