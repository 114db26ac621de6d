// Stand-in for the mail server host: serves the management port on the address given (default http://127.0.0.1:8091/)
// until the process is stopped. Arguments: [address] [data folder].
using System;

namespace MailServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            using (MailServerService.Start(url, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("mail server stand-in listening on " + url);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
