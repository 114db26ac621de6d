// Stand-in for the mail server host: serves the management port on the address given (default http://127.0.0.1:8091/)
// until the process is stopped. Arguments: [address] [data folder] [configuration database type] [its connection string],
// e.g. MariaDb "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=".
using System;
using MelvoRa.Gemini.ToolConfiguration;

namespace MailServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            var database = args.Length > 3
                ? new DatabaseConnection { Type = (TC.Root.DatabaseType)Enum.Parse(typeof(TC.Root.DatabaseType), args[2]), ConnectionString = args[3] }
                : null;
            using (MailServerService.Start(url, args.Length > 1 ? args[1] : null, database))
            {
                Console.WriteLine("mail server stand-in listening on " + url);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
