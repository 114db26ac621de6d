// Runs the Azure AD / Graph stand-in as a process: `mono AzureDirectory.exe directory.txt` prints the proxy address
// (for https_proxy) and serves the directory of the file until standard input ends. Lines of the file:
// app <client id> <secret> | user <id> <upn> <display name> <mail> [password [Exchange mailbox GUID]] | contact <id> <name> <mail> | group <id> <name> <mail|-> <member ids...>
using System;
using System.IO;
using System.Linq;

namespace AzureDirectory
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = new AzureDirectoryServer())
            {
                server.Attach();
                foreach (var f in File.ReadAllLines(args[0]).Select(l => l.Split('\t')).Where(f => f.Length > 1 && !f[0].StartsWith("#")))
                {
                    switch (f[0])
                    {
                        case "app": server.AddApp(f[1], f[2]); break;
                        case "user": server.AddUser(f[1], f[2], f[3], f[4], f.Length > 5 ? f[5] : null, f.Length > 6 ? f[6] : null); break;
                        case "contact": server.AddContact(f[1], f[2], f[3]); break;
                        case "group": server.AddGroup(f[1], f[2], f[3] == "-" ? null : f[3], f.Skip(4).ToArray()); break;
                    }
                }
                Console.WriteLine(server.ProxyAddress);
                Console.In.ReadToEnd();
            }
        }
    }
}
