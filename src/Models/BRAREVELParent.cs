namespace Models
{
	/// <summary>
	/// The user's journey as the server sends it. Every step flag and count is a string; the flags
	/// are "1" once the step is done.
	/// </summary>
	public class BRAREVELParent
	{
		public string Level1 { get; set; }
		public string Level2 { get; set; }
		public string Platinum { get; set; }
		public string LeftCount { get; set; }
		public string RightCount { get; set; }
		public string Get_VelreRex { get; set; }
		public string Email_Verified { get; set; }
		public string CustomerType { get; set; }
		public string Invite { get; set; }
		public string MyTeamCount { get; set; }
		public string Invite_10 { get; set; }
		public string FollowUp { get; set; }
		public string Invite_100 { get; set; }
		public string Bronze { get; set; }
		public string Silver { get; set; }
		public string Gold { get; set; }
		public string RankTitle { get; set; }
	}
}
