/*
 * Wraps the account calls around WSRequest.Post: each method builds its payload, hands Post a
 * ResponseStatus to fill, and copies fields out of the returned body only when it is not null. A
 * null body means Post has already set the code and message, so callers only read that status.
 * Login is the one method here that writes shared state, the stored UserInfo row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Models;

namespace Data
{
    /// <summary>
    /// Account calls: login, password, language, logs, summaries, products and feedback.
    /// </summary>
    public static class WSRecruitment
    {
        /// <summary>
        /// On success the stored user gets the server's names, ids and token and is logged in.
        /// Code -1 means the email is not verified yet.
        /// </summary>
        public static async Task<ResponseStatus> Login(string userName, string password)
        {
            // The user is read first because the payload carries its device fields; Post then adds
            // whatever CustomerId and TokenID are still stored from before this login.
            var user = UserInfo.GetUserInfo();
            var response = new ResponseStatus();
            var body = await WSRequest.Post("login/Login", new Dictionary<string, object>
            {
                { "UserName", userName },
                { "Password", password },
                { "DeviceID", user.DeviceID },
                { "DeviceToken", user.DeviceToken },
                { "DeviceTypeId", user.DeviceTypeId.ToString() }
            }, "Login", response);
            // Post returns a body only for Status "1", so a refused login, including code -1,
            // stores nothing and leaves the old row as it was.
            if (body != null)
            {
                user.UserName = userName;
                // The password is stored next to the token; GeneralUtils.Logout nulls both and
                // sets LoggedIn back to 0.
                user.Password = password;
                user.CustomerId = (string)body["CustomerId"];
                user.TokenID = (string)body["TokenID"];
                user.FirstName = (string)body["FirstName"];
                user.LastName = (string)body["LastName"];
                user.Email = (string)body["Email"];
                // App's constructor reads LoggedIn == 1 at the next start to open the Dashboard
                // shell instead of the login page.
                user.LoggedIn = 1;
                user.Save();
            }
            return response;
        }

        public static async Task<ResponseStatus> ForgetPassword(string userName)
        {
            var response = new ResponseStatus();
            await WSRequest.Post("login/ForgetPassword", new Dictionary<string, object> { { "UserName", userName } }, "Forget Password", response);
            return response;
        }

        public static async Task<ResponseStatus> SetUserLanguage(string language)
        {
            var response = new ResponseStatus();
            await WSRequest.Post("login/SetUserLanguage", new Dictionary<string, object> { { "Language", language } }, "Set User Language", response);
            return response;
        }

        /// <summary>
        /// The server's "true" or "false": may this user send the app's logs. Any failure is
        /// "false".
        /// </summary>
        public static async Task<string> CheckLogEnableRequest()
        {
            var body = await WSRequest.Post("login/CheckLogEnable", new Dictionary<string, object>(), "Check Log Enable", new ResponseStatus());
            // A null body (any failure) or a missing LogEnable key both end up as null here, and
            // the fallback turns that into "false".
            return (string)body?["LogEnable"] ?? "false";
        }

        public static async Task<ResponseStatus> SendLogs(IEnumerable<UserLogs> logs)
        {
            var response = new ResponseStatus();
            // The sequence is turned into a list before it goes into the payload, which Post
            // serializes as JSON.
            await WSRequest.Post("logs/SendLogs", new Dictionary<string, object> { { "Logs", logs.ToList() } }, "Send Logs", response);
            return response;
        }

        public static async Task<BRAREVELSummary> GetSummary()
        {
            var summary = new BRAREVELSummary();
            var body = await WSRequest.Post("summary/GetSummary", new Dictionary<string, object>(), "Summary", summary.Response);
            if (body != null)
            {
                // Both lists are read from the same body; the summary pages use only the first
                // entry of each.
                summary.BRAREVELBusiness = body["BRAREVELBusiness"].ToObject<List<BusinessSummary>>();
                summary.BRAREVELAccount = body["BRAREVELAccount"].ToObject<List<AccountSummary>>();
            }
            return summary;
        }

        public static async Task<BRAREVELProductDetail> GetProducts()
        {
            var detail = new BRAREVELProductDetail();
            var body = await WSRequest.Post("products/GetProducts", new Dictionary<string, object>(), "Products", detail.Response);
            if (body != null)
            {
                detail.Products = body["Products"].ToObject<List<ValuePackProductDetail>>();
            }
            return detail;
        }

        public static async Task<ResponseStatus> SendFeedback(Feedback feedback)
        {
            var response = new ResponseStatus();
            // The model is put under the "Feedback" key, so it is serialized as a nested JSON
            // object next to CustomerId and TokenID.
            await WSRequest.Post("feedback/SendFeedback", new Dictionary<string, object> { { "Feedback", feedback } }, "Feedback", response);
            return response;
        }
    }
}
