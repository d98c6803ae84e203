/*
 * Base for pages that fetch the server summary and show one label per string that the subclass's
 * Lines returns. On SUCCESS the labels replace the content. Any other code shows the server's
 * message in an alert, except SESSION_EXPIRE, which leaves the page empty.
 */
using Xamarin.Forms;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// A page that shows lines of the server's summary of the user's accounts and teams.
    /// </summary>
    public abstract class SummaryPage : ContentPage
    {
        protected SummaryPage(string title)
        {
            Title = title;
            Load();
        }

        protected abstract string[] Lines(BRAREVELSummary summary);

        /// <summary>
        /// async void: an exception thrown by GetSummary or Lines is not caught here, and it never
        /// reaches the constructor that started it.
        /// </summary>
        async void Load()
        {
            var summary = await WSRecruitment.GetSummary();
            if (summary.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                var lines = new StackLayout { Padding = 20 };
                foreach (var line in Lines(summary))
                {
                    lines.Children.Add(new Label { Text = line });
                }
                Content = lines;
            }
            else if (!summary.Response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await DisplayAlert(AppResources.err_title, summary.Response.Message, AppResources.msg_ok);
            }
        }
    }
}
