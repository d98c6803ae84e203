/*
 * Holds business and account summary figures, all kept as strings, grouped under one
 * ResponseStatus.
 */
using System.Collections.Generic;

namespace Models
{
    public class BRAREVELSummary
    {
        public ResponseStatus Response { get; set; }
        public List<BusinessSummary> BRAREVELBusiness { get; set; }
        public List<AccountSummary> BRAREVELAccount { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them or iterate them
        /// without a null check.
        /// </summary>
        public BRAREVELSummary()
        {
            Response = new ResponseStatus();
            BRAREVELBusiness = new List<BusinessSummary>();
            BRAREVELAccount = new List<AccountSummary>();
        }
    }

    public class BusinessSummary
    {
        public string LeftTeamSize { get; set; }
        public string RightTeamSize { get; set; }
        public string LeftRankPoints { get; set; }
        public string RightRankPoints { get; set; }
        public string CurrentRank { get; set; }

        /// <summary>
        /// Each figure starts as 0.00 so an unfilled summary shows zero. CurrentRank has no default
        /// and stays null until set.
        /// </summary>
        public BusinessSummary()
        {
            LeftTeamSize = "0.00";
            RightTeamSize = "0.00";
            LeftRankPoints = "0.00";
            RightRankPoints = "0.00";
        }
    }

    public class AccountSummary
    {
        public string OnlineAccountBalance { get; set; }
        public string EarningAccountBalance { get; set; }
        public string OwnershipAccountBalance { get; set; }
        public string BonousAccountBalance { get; set; }

        /// <summary>
        /// All four balances start as 0.00 until real values are assigned.
        /// </summary>
        public AccountSummary()
        {
            OnlineAccountBalance = "0.00";
            EarningAccountBalance = "0.00";
            OwnershipAccountBalance = "0.00";
            BonousAccountBalance = "0.00";
        }
    }
}
