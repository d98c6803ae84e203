// Stand-in for the app's server: the calls the app makes, answered from a small data file as
// flat JSON objects with Status "1" (ok), "0" (ErrorCode), "2" (session expired) or "-1" (email
// not verified). Feedback and logs it receives are appended to a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Server
{
    public class StandInServer : IDisposable
    {
        readonly JsonObject data;
        readonly string receivedPath;
        readonly Dictionary<string, JsonObject> sessions = new Dictionary<string, JsonObject>();
        readonly HttpListener listener = new HttpListener();

        public string Address { get; }

        public StandInServer(JsonObject data, string receivedPath, int port)
        {
            this.data = data;
            this.receivedPath = receivedPath;
            Address = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose() => listener.Close();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    var answer = Answer(context.Request);
                    if (answer == null)
                    {
                        context.Response.StatusCode = 404;
                        continue;
                    }
                    var bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        JsonObject Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.Trim('/');
            if (request.HttpMethod == "GET")
            {
                return path.StartsWith("contacts/") ? new JsonObject() : null;
            }
            var body = JsonNode.Parse(new StreamReader(request.InputStream).ReadToEnd()).AsObject();
            lock (data)
            {
                switch (path)
                {
                    case "login/GetCustomerVersion":
                        var version = data["Versions"][(string)body["DeviceTypeId"] ?? ""];
                        return version == null ? Error("0", "E0005") : Ok("VersionNumber", (string)version["VersionNumber"], "RestrictedDate", (string)version["RestrictedDate"]);
                    case "login/Login":
                        return Login((string)body["UserName"], (string)body["Password"]);
                    case "login/ForgetPassword":
                        return User("UserName", (string)body["UserName"]) == null ? Error("0", "E0002") : Ok("Message", "S0001");
                }
                var user = sessions.GetValueOrDefault((string)body["TokenID"] ?? "");
                if (user == null || (string)user["CustomerId"] != (string)body["CustomerId"])
                {
                    return Error("2", "E0061");
                }
                return Answer(path, body, user);
            }
        }

        JsonObject Answer(string path, JsonObject body, JsonObject user)
        {
            switch (path)
            {
                case "login/SetUserLanguage":
                    user["Language"] = (string)body["Language"];
                    return Ok();
                case "login/CheckLogEnable":
                    return Ok("LogEnable", (string)user["CanSendLog"]);
                case "logs/SendLogs":
                    Keep("logs", user, body["Logs"]);
                    return Ok("Message", "S0002");
                case "feedback/SendFeedback":
                    if (string.IsNullOrWhiteSpace((string)body["Feedback"]?["Comment"]))
                    {
                        return Error("0", "E0004");
                    }
                    Keep("feedback", user, body["Feedback"]);
                    return Ok("Message", "S0003");
                case "summary/GetSummary":
                    var summary = Ok();
                    summary["BRAREVELAccount"] = new JsonArray(user["Account"].DeepClone());
                    summary["BRAREVELBusiness"] = new JsonArray(user["Business"].DeepClone());
                    return summary;
                case "products/GetProducts":
                    var products = Ok();
                    products["Products"] = new JsonArray(data["Products"].AsArray().Select(p =>
                    {
                        var product = p.DeepClone();
                        product["URL"] = Address + "/shop/" + (string)p["ProductId"];
                        return product;
                    }).ToArray());
                    return products;
                case "gaming/GetBrarevelJourney":
                    var memberId = (string)body["MemberId"];
                    var member = string.IsNullOrEmpty(memberId) ? user : User("CustomerId", memberId);
                    if (member == null)
                    {
                        return Error("0", "E0002");
                    }
                    var journey = Ok();
                    journey["Parent"] = member["Journey"].DeepClone();
                    return journey;
                case "gaming/GetMyTeamJourney":
                    var team = Ok();
                    team["Left"] = user["Left"].DeepClone();
                    team["Right"] = user["Right"].DeepClone();
                    return team;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A wrong password and an unknown name get the same answer; a right one with an
        /// unverified email gets Status "-1".
        /// </summary>
        JsonObject Login(string userName, string password)
        {
            var user = User("UserName", userName);
            if (user == null || (string)user["Password"] != password)
            {
                return Error("0", "E0001");
            }
            if ((string)user["EmailVerified"] != "1")
            {
                return Error("-1", "E0003");
            }
            var token = Guid.NewGuid().ToString("N");
            sessions[token] = user;
            return Ok("CustomerId", (string)user["CustomerId"], "TokenID", token, "FirstName", (string)user["FirstName"],
                "LastName", (string)user["LastName"], "Email", (string)user["Email"]);
        }

        JsonObject User(string key, string value) =>
            data["Users"].AsArray().Select(u => u.AsObject()).FirstOrDefault(u => (string)u[key] == value);

        void Keep(string kind, JsonObject user, JsonNode what)
        {
            var line = new JsonObject { ["Kind"] = kind, ["UserName"] = (string)user["UserName"], ["Received"] = what?.DeepClone() };
            File.AppendAllText(receivedPath, line.ToJsonString() + Environment.NewLine);
        }

        static JsonObject Ok(params string[] pairs)
        {
            var answer = new JsonObject { ["Status"] = "1" };
            for (int i = 0; i < pairs.Length; i += 2)
            {
                answer[pairs[i]] = pairs[i + 1];
            }
            return answer;
        }

        static JsonObject Error(string status, string errorCode) => new JsonObject { ["Status"] = status, ["ErrorCode"] = errorCode };
    }
}
