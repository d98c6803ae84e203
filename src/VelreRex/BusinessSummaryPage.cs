using System.Linq;

using Models;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The rank and the sizes and rank points of the user's left and right teams.
    /// </summary>
    public class BusinessSummaryPage : SummaryPage
    {
        public BusinessSummaryPage() : base(AppResources.lbl_business_summary)
        {
        }

        protected override string[] Lines(BRAREVELSummary summary)
        {
            var business = summary.BRAREVELBusiness.FirstOrDefault() ?? new BusinessSummary();
            return new[]
            {
                AppResources.lbl_rank + ": " + business.CurrentRank,
                AppResources.lbl_left_team + ": " + business.LeftTeamSize + " / " + business.LeftRankPoints,
                AppResources.lbl_right_team + ": " + business.RightTeamSize + " / " + business.RightRankPoints
            };
        }
    }
}
