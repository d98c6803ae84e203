/*
 * Holds two string values: a journey list and a check value.
 */
namespace Models
{
	public class BRAREVELJourneyList
	{
		public string _journeyList { get; set; }
		public string _check { get; set; }
	}
}
