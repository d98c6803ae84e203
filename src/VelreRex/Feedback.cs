/*
 * Holds one editor and a send button; each press builds a Models.Feedback from the editor text and
 * the page title, then reports the outcome.
 */
using System;
using Xamarin.Forms;

using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// Sends the user's comment to the server as a Models.Feedback.
    /// </summary>
    public class Feedback : ContentPage
    {
        /// <summary>
        /// Kept as a field so that Send can read the text and clear it after a successful send.
        /// </summary>
        readonly Editor comment = new Editor { StyleId = "comment" };

        public Feedback()
        {
            Title = AppResources.pg_feedback_title;
            var send = new Button { Text = AppResources.btn_send };
            send.Clicked += Send;
            Content = new StackLayout { Padding = 20, Children = { comment, send } };
        }

        async void Send(object sender, EventArgs e)
        {
            // A null editor text is sent as an empty comment.
            var feedback = new global::Models.Feedback { Comment = comment.Text ?? "", Screen = Title };
            var response = await WSRecruitment.SendFeedback(feedback);
            // No alert is shown for an expired session, because Post has already replaced the root
            // with the login page.
            if (response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                comment.Text = "";
                await DisplayAlert(AppResources.dialog_title_success, response.Message, AppResources.msg_ok);
            }
            else if (!response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await DisplayAlert(AppResources.err_title, response.Message, AppResources.msg_ok);
            }
        }
    }
}
