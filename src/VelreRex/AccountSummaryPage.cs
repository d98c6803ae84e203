/*
 * Supplies SummaryPage with the four balance lines, taken from the first account summary the
 * server returned.
 */
using System.Linq;

using Models;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The balances of the user's accounts.
    /// </summary>
    public class AccountSummaryPage : SummaryPage
    {
        public AccountSummaryPage() : base(AppResources.lbl_account_summary)
        {
        }

        protected override string[] Lines(BRAREVELSummary summary)
        {
            // With an empty list, a default AccountSummary stands in, so the page still shows
            // every label, followed by that object's default values.
            var account = summary.BRAREVELAccount.FirstOrDefault() ?? new AccountSummary();
            return new[]
            {
                AppResources.lbl_online_balance + ": " + account.OnlineAccountBalance,
                AppResources.lbl_earning_balance + ": " + account.EarningAccountBalance,
                AppResources.lbl_ownership_balance + ": " + account.OwnershipAccountBalance,
                AppResources.lbl_bonus_balance + ": " + account.BonousAccountBalance
            };
        }
    }
}
