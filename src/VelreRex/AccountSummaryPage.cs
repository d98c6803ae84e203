using System.Linq;
using Xamarin.Forms;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The balances of the user's accounts, from the server's summary.
    /// </summary>
    public class AccountSummaryPage : ContentPage
    {
        public AccountSummaryPage()
        {
            Title = AppResources.lbl_account_summary;
            Load();
        }

        async void Load()
        {
            var summary = await WSRecruitment.GetSummary();
            if (summary.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                var account = summary.BRAREVELAccount.FirstOrDefault() ?? new AccountSummary();
                Content = new StackLayout
                {
                    Padding = 20,
                    Children =
                    {
                        new Label { Text = AppResources.lbl_online_balance + ": " + account.OnlineAccountBalance },
                        new Label { Text = AppResources.lbl_earning_balance + ": " + account.EarningAccountBalance },
                        new Label { Text = AppResources.lbl_ownership_balance + ": " + account.OwnershipAccountBalance },
                        new Label { Text = AppResources.lbl_bonus_balance + ": " + account.BonousAccountBalance }
                    }
                };
            }
            else if (!summary.Response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await DisplayAlert(AppResources.err_title, summary.Response.Message, AppResources.msg_ok);
            }
        }
    }
}
