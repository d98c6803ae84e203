namespace Models
{
	/// <summary>
	/// One member on the left or right side of the user's team.
	/// </summary>
	public class BRAREVELSide
	{
		public string Name { get; set; }
		public string RankTitle { get; set; }
	}
}
