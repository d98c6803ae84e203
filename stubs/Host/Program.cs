// The stand-in phone's program: starts the app, prints its screen, then reads typed touches from
// standard input, one a line, and prints the screen after each.
using System;
using VelreRex;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            App.server_uri = Environment.GetEnvironmentVariable("VELREREX_SERVER") ?? "http://127.0.0.1:5080";
            var database = Environment.GetEnvironmentVariable("VELREREX_DB");
            if (!string.IsNullOrEmpty(database))
            {
                App.DatabasePath = database;
            }
            Phone.Echo = true;
            var phone = new Phone();
            phone.Start();
            Console.Write(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    phone.Do(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + (e.InnerException ?? e).Message);
                }
                Console.Write(phone.Screen());
            }
        }
    }
}
