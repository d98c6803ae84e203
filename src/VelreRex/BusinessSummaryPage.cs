using System.Linq;
using Xamarin.Forms;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The sizes and rank points of the user's left and right teams, from the server's summary.
    /// </summary>
    public class BusinessSummaryPage : ContentPage
    {
        public BusinessSummaryPage()
        {
            Title = AppResources.lbl_business_summary;
            Load();
        }

        async void Load()
        {
            var summary = await WSRecruitment.GetSummary();
            if (summary.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                var business = summary.BRAREVELBusiness.FirstOrDefault() ?? new BusinessSummary();
                Content = new StackLayout
                {
                    Padding = 20,
                    Children =
                    {
                        new Label { Text = AppResources.lbl_rank + ": " + business.CurrentRank },
                        new Label { Text = AppResources.lbl_left_team + ": " + business.LeftTeamSize + " / " + business.LeftRankPoints },
                        new Label { Text = AppResources.lbl_right_team + ": " + business.RightTeamSize + " / " + business.RightRankPoints }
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
