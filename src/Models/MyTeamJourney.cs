/*
 * Team journey result split into left and right lists, with their counts as text; counts start at
 * "0" and lists start empty, so an unfilled object reads as an empty team.
 */
using System.Collections.Generic;

namespace Models
{
	public class MyTeamJourney
	{
		public ResponseStatus Response { get; set; }

		public List<BRAREVELSide> Left { get; set; }

		public List<BRAREVELSide> Right { get; set; }

		public string LeftCount { get; set; } = "0";

		public string RightCount { get; set; } = "0";

		public MyTeamJourney()
		{
			Response = new ResponseStatus();
			Left = new List<BRAREVELSide>();
			Right = new List<BRAREVELSide>();
		}
	}    
}
