using System.Threading.Tasks;
using Xamarin.Forms;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex
{
    /// <summary>
    /// The menu entry that sends the app's logs; MainPage.NavigateTo calls SendEmail.
    /// </summary>
    public class SendLogs : ContentPage
    {
        public SendLogs()
        {
            Title = AppResources.lbl_send_logs;
        }

        /// <summary>
        /// Posts every stored log row. Code SUCCESS: sent; SESSION_EXPIRE: the session expired;
        /// else failed. The Message says which.
        /// </summary>
        public static Task<ResponseStatus> SendEmail()
        {
            return WSRecruitment.SendLogs(UserLogs.GetAllUserLogs());
        }
    }
}
