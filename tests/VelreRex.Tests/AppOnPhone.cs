using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Host;
using Models;
using Plugin.Connectivity;
using Server;
using VelreRex;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelreRex.Tests
{
    /// <summary>
    /// The app on the stand-in phone, with a database of its own, against an in-process server
    /// stand-in on the shipped data, which a test may change first.
    /// </summary>
    public sealed class AppOnPhone : IDisposable
    {
        /// <summary>
        /// Each instance has its own temporary folder, which holds both the app database and the
        /// file the server appends feedback and logs to.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory("velrerex").FullName;
        readonly StandInServer server;

        public Phone Phone { get; }
        public string Received => Path.Combine(folder, "received.jsonl");

        /// <summary>
        /// changeData runs before the server gets the data, so a test can remove or change users
        /// and versions, and every answer then comes from the edited copy.
        /// </summary>
        public AppOnPhone(Action<JsonObject> changeData = null, string platform = "Android")
        {
            var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"))).AsObject();
            changeData?.Invoke(data);
            // Binding to port 0 makes the system pick an unused port. The listener is stopped
            // right away so that the server can take that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var free = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            server = new StandInServer(data, Received, free);
            App.server_uri = server.Address;
            App._version = "1.0.0";
            App.DatabasePath = Path.Combine(folder, "app.db3");
            // Said is static and outlives each test. Clearing it keeps Alerts and the checks for
            // opened apps to this test's lines.
            Phone.Said.Clear();
            CrossConnectivity.Current.IsConnected = true;
            // The cached journey is static too, so without this reset a test could see the levels
            // the previous test downloaded.
            JourneyCacheData.Parent = new BRAREVELParent();
            Phone = new Phone();
            Phone.Platform.RuntimePlatform = platform;
        }

        public AppOnPhone Start()
        {
            Phone.Start();
            return this;
        }

        public void Do(params string[] touches)
        {
            foreach (var touch in touches)
            {
                Phone.Do(touch);
            }
        }

        /// <summary>
        /// The default name and password are the ones the tests treat as the verified user in the
        /// shipped data.
        /// </summary>
        public AppOnPhone LogIn(string user = "dana", string password = "secret1")
        {
            Do("type username " + user, "type password " + password, "tap " + Resx.AppResources.btn_login);
            return this;
        }

        /// <summary>
        /// Started, logged in as the first user and on past the welcome page.
        /// </summary>
        public AppOnPhone InTheShell()
        {
            Start().LogIn().Do("tap " + Resx.AppResources.btn_continue);
            return this;
        }

        public string Screen => Phone.Screen();
        public Page Page => Phone.CurrentPage;
        /// <summary>
        /// When nothing was alerted this is the empty string, which several tests compare against.
        /// </summary>
        public string Alerts => string.Join("\n", Phone.Said.Where(line => line.StartsWith("alert: ")));

        public void Dispose()
        {
            server.Dispose();
            App.DatabasePath = App.DatabasePath;
            Directory.Delete(folder, true);
        }
    }
}
