/*
 * Performs two HTTP checks against App.server_uri and turns each outcome into a ResponseStatus
 * instead of throwing. Both methods create a one-off HttpClient over NativeMessageHandler, send
 * the app key as User-Agent and record the request URL in the result. They map transport failures
 * the same way: a cancelled task gives the no-internet text, a host-resolution failure gives the
 * no-response text, and any other exception gives its own message. IsWebservicesRunning only
 * probes reachability, while CustomerAppVersionStatus posts the device type, logs the reply to
 * UserLogs and decides whether this build may keep running.
 */
using System;
using Xamarin.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;
using Resx =  VelreRex.Resx;
using ModernHttpClient;

using Models;
using Utils;

using Newtonsoft.Json;
using VelreRex;

namespace Data
{
    public static class WSUtils
    {
        /// <summary>
        /// Sends a GET to a contacts URL. It reports SUCCESS for any 2xx reply and ERROR for 404,
        /// 500 or 503. Any other status code, such as 401, leaves Code at its default and Status
        /// and Message null, so only Url is filled in.
        /// </summary>
        public static async Task<ResponseStatus> IsWebservicesRunning()
        {
            var client = new HttpClient(new NativeMessageHandler());
            // TryAddWithoutValidation puts the app key in as it is, even if it does not fit the
            // product/version grammar that Add would enforce for User-Agent.
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", GeneralUtils.GetAppKey());
            var uri = new Uri(string.Format("{0}/contacts/{1}/", App.server_uri, "asdadasd"));
            var response = new ResponseStatus();
            response.Url = uri.ToString();
            try
            {

                var httpResponse = await client.GetAsync(uri);

                if (httpResponse.IsSuccessStatusCode)
                {
                    response.Code = (int)Vars.QueryReturnEnum.SUCCESS;
                    response.Status = "OK";
                    response.Message = "";
                }
                else if ( httpResponse.StatusCode == HttpStatusCode.NotFound || 
                    httpResponse.StatusCode == HttpStatusCode.InternalServerError ||
                    httpResponse.StatusCode == HttpStatusCode.ServiceUnavailable
                    )
                {
                    response.Code = (int)Vars.QueryReturnEnum.ERROR;
                    response.Status = "Error";
                    response.Message = "Web Services is not available. You will able to get any response from server. Please reinstall new version";
                }
                return response;
            }
            catch (TaskCanceledException)
            {
                // HttpClient reports a request timeout as TaskCanceledException, so this branch
                // runs when the server does not answer in time. It is caught before the general
                // Exception handler below.
                response.Message = Resx.AppResources.err_no_internet;
                response.Code = (int)Vars.QueryReturnEnum.ERROR;
                response.Status = "Error";
                return response;
            }
            catch (Exception ex)
            {
                response.Code = (int)Vars.QueryReturnEnum.ERROR;
                response.Status = "Error";
                response.Message = ex.Message;
                // Host lookup failures are recognised only by message text: the exact string
                // NameResolutionFailure, or a message containing Unable to resolve host. Any other
                // failure keeps the raw exception message.
                if (ex.Message.Equals("NameResolutionFailure") || ex.Message.Contains("Unable to resolve host"))
                {
                    response.Message = Resx.AppResources.err_no_response;
                }
                return response;
            }
            finally
            {
                // Runs on every return path. Disposing the client also disposes the
                // NativeMessageHandler passed to its constructor.
                client.Dispose();
            }
        }

        /// <summary>
        /// Asks the server for the required customer app version for this device type. The reply is
        /// read as a flat JSON object of strings, and its Status field picks the outcome: 1
        /// compares versions, 0 is an error with a translated ErrorCode, and 2 means the session
        /// expired. A missing key throws KeyNotFoundException, which the general catch turns into
        /// ERROR with that message.
        /// </summary>
        public static async Task<ResponseStatus> CustomerAppVersionStatus()
        {
            // Called before the try, so its own error handling applies rather than the catch
            // blocks below. It supplies the DeviceTypeId for the payload.
            UserInfo userInfo = UserInfo.GetUserInfo();

            var client = new HttpClient(new NativeMessageHandler());
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", GeneralUtils.GetAppKey());
            var uri = new Uri(string.Format("{0}/login/GetCustomerVersion", App.server_uri));
            var response = new ResponseStatus();
            response.Url = uri.ToString();
            try
            {

                // For device type 2 this serialises as {"DeviceTypeId":"2"}, with the value sent
                // as a string rather than a number.
                var payload = new Dictionary<string, string>
                {
                     { "DeviceTypeId", userInfo.DeviceTypeId.ToString() }
                };

                HttpContent contentPost = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");

                var httpResponse = await client.PostAsync(uri, contentPost);

                // The response summary is logged before the status is checked, so failed calls are
                // recorded too. Constructing UserLogs also reads the user row through
                // UserInfo.GetUserInfo.
                UserLogs userLogs = new UserLogs();
                userLogs.LogData = httpResponse.ToString();
                userLogs.LogType = "Web Service Response";
                userLogs.LogEvent = "Customer App Version Status";
                userLogs.Save();

                if (httpResponse.IsSuccessStatusCode)
                {
                    var content = await httpResponse.Content.ReadAsStringAsync();
                    var contentResponse = JsonConvert.DeserializeObject<Dictionary<string, string>>(content);
                    // The first Save inserted the row and set its ID, so this second Save updates
                    // that same row and replaces the response summary with the body text.
                    userLogs.LogData = content;
                    userLogs.Save();

                    if (contentResponse["Status"].Equals("1"))
                    {
                        // Versions are compared component by component, so "1.2.10" is older
                        // than "1.3.0".
                        var version = new Version(contentResponse["VersionNumber"]);
                        // The upgrade is enforced only when both conditions hold: the server
                        // version is newer than App._version, and RestrictedDate has already
                        // passed. With App._version 1.2.0, VersionNumber 1.3.0 and a
                        // RestrictedDate of yesterday, the result is FAILED; with a RestrictedDate
                        // of tomorrow it is SUCCESS. An unparsable version or date throws and ends
                        // as ERROR.
                        if ((new Version(App._version) < version) && Convert.ToDateTime(contentResponse["RestrictedDate"]) < DateTime.Now)
                        {
                            // FAILED with Status OK means the call itself worked but this build is
                            // too old to continue.
                            response.Code = (int)Vars.QueryReturnEnum.FAILED;
                            response.Message = "Customer App Version Error";
                            response.Status = "OK";
                            return response;
                        }
                        response.Code = (int)Vars.QueryReturnEnum.SUCCESS;
                        response.Message = "Customer App Version Success";
                        response.Status = "OK";
                    }
                    else if (contentResponse["Status"].Equals("0"))
                    {
                        response.Code = (int)Vars.QueryReturnEnum.ERROR;
                        response.Message = GeneralUtils.GetTranslatedText(contentResponse["ErrorCode"]);
                        response.Status = "Error";
                    }
                    else if (contentResponse["Status"].Equals("2"))
                    {
                        response.Status = "Error";
                        response.Code = (int)Vars.QueryReturnEnum.SESSION_EXPIRE;
                        response.Message = GeneralUtils.GetTranslatedText(contentResponse["ErrorCode"]);
                        // Passes the same status code the server sent on to GeneralUtils for
                        // session-expiry handling.
                        GeneralUtils.ValidateSessionExpiry("2");
                        return response;
                    }

                }
                else
                {
                    // Unlike IsWebservicesRunning, every non-2xx status is mapped to ERROR here.
                    response.Code = (int)Vars.QueryReturnEnum.ERROR;
                    response.Message = "Customer App Version Error";
                    response.Status = "Error";
                }
                // If Status was none of 0, 1 or 2, the result returns with Code at its default and
                // Status and Message null.
                return response;
            }
            catch (TaskCanceledException)
            {
                // A timeout or cancelled request is reported as no internet, the same as in
                // IsWebservicesRunning.
                response.Message = Resx.AppResources.err_no_internet;
                response.Code = (int)Vars.QueryReturnEnum.ERROR;
                response.Status = "Error";
                return response;
            }
            catch (Exception ex)
            {
                response.Code = (int)Vars.QueryReturnEnum.ERROR;
                response.Message = ex.Message;
                if (ex.Message.Equals("NameResolutionFailure") || ex.Message.Contains("Unable to resolve host"))
                {
                    response.Message = Resx.AppResources.err_no_response;
                }
                response.Status = "Error";
                return response;
            }
            finally
            {
                client.Dispose();
            }
        }
    }
}
