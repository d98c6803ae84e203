using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Resx = VelreRex.Resx;
using ModernHttpClient;

using Models;
using Utils;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelreRex;

namespace Data
{
    /// <summary>
    /// The POST that WSRecruitment and WSGaming share: the payload goes out with the stored
    /// user's CustomerId and TokenID, every answer is logged, and every outcome, including
    /// exceptions, is folded into the given ResponseStatus as WSUtils does.
    /// </summary>
    internal static class WSRequest
    {
        static readonly Dictionary<string, Vars.QueryReturnEnum> Codes = new Dictionary<string, Vars.QueryReturnEnum>
        {
            { "1", Vars.QueryReturnEnum.SUCCESS },
            { "0", Vars.QueryReturnEnum.ERROR },
            { "2", Vars.QueryReturnEnum.SESSION_EXPIRE },
            { "-1", Vars.QueryReturnEnum.FAILED }
        };

        /// <summary>
        /// Returns the answer's body when its Status is "1", otherwise null. A success may carry a
        /// Message code, a failure carries an ErrorCode; either is translated. Status "2" logs out.
        /// </summary>
        public static async Task<JObject> Post(string path, Dictionary<string, object> payload, string logEvent, ResponseStatus response)
        {
            var user = UserInfo.GetUserInfo();
            payload["CustomerId"] = user.CustomerId;
            payload["TokenID"] = user.TokenID;

            var client = new HttpClient(new NativeMessageHandler());
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", GeneralUtils.GetAppKey());
            var uri = new Uri(string.Format("{0}/{1}", App.server_uri, path));
            response.Url = uri.ToString();
            response.Code = (int)Vars.QueryReturnEnum.ERROR;
            response.Status = "Error";
            try
            {
                HttpContent contentPost = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                var response1 = await client.PostAsync(uri, contentPost);
                var content = await response1.Content.ReadAsStringAsync();
                new UserLogs(content, logEvent, "Web Service Response").Save();

                if (!response1.IsSuccessStatusCode)
                {
                    response.Message = Resx.AppResources.err_no_response;
                    return null;
                }
                var contentResponse = JObject.Parse(content);
                var status = (string)contentResponse["Status"];
                Vars.QueryReturnEnum code;
                response.Code = (int)(Codes.TryGetValue(status ?? "", out code) ? code : Vars.QueryReturnEnum.ERROR);
                response.Message = GeneralUtils.GetTranslatedText((string)contentResponse[status == "1" ? "Message" : "ErrorCode"] ?? "");
                GeneralUtils.ValidateSessionExpiry(status ?? "");
                if (status != "1")
                {
                    return null;
                }
                response.Status = "OK";
                return contentResponse;
            }
            catch (TaskCanceledException)
            {
                response.Message = Resx.AppResources.err_no_internet;
                return null;
            }
            catch (Exception ex)
            {
                response.Message = ex.Message;
                return null;
            }
            finally
            {
                client.Dispose();
            }
        }
    }
}
