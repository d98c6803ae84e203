// Starts the server stand-in on 127.0.0.1 until it is stopped. Settings: VELREREX_PORT (5080),
// VELREREX_DATA (data.json beside the program), VELREREX_RECEIVED (received.jsonl beside it).
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main()
        {
            var port = int.Parse(Environment.GetEnvironmentVariable("VELREREX_PORT") ?? "5080");
            var dataPath = Environment.GetEnvironmentVariable("VELREREX_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            var received = Environment.GetEnvironmentVariable("VELREREX_RECEIVED") ?? Path.Combine(AppContext.BaseDirectory, "received.jsonl");
            using (var server = new StandInServer(JsonNode.Parse(File.ReadAllText(dataPath)).AsObject(), received, port))
            {
                Console.WriteLine("server stand-in on " + server.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
