/*
 * Console entry point that starts a live data provider host in local or remote mode, picked by the
 * -mode argument, with each mode logging to its own file. It keeps the host running until a
 * non-empty line is read from standard input, then asks the host to stop and stops it.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Application;
using MelvoRa.WebUI.Server.LiveDataProvider.Server;
using MelvoRa.WebUI.Server.LiveDataProvider.Server.Local;
using System;
using System.IO;
using System.Threading;

namespace MelvoRa.WebUI.Server.LiveDataProvider.ConsoleApp
{
    class Program
    {
        static void Main(string[] args)
        {
            var commandline = new CommandLine();
            var options = new string[] { "local", "remote" };
            commandline.DefineEnumParameter("-mode", "Specify a mode", options, options[0]);

            // With no arguments, only the help text is printed and nothing starts, even though
            // -mode has a default.
            if (args.Length == 0)
            {
                Console.WriteLine(commandline.GetHelpDescription());
                return;
            }
            commandline.Init(args);
            // Lowercasing lets values such as "Local" match the cases below.
            var selectedMode = commandline.GetEnumParameter("-mode").ToLower();
            IHost theHost;
            switch (selectedMode)
            {
                case "local":
                    Logger.StartLogging(Msx.Application.Strings.Logging.LiveDataProviderLocalLogFileName);
                    theHost = new WebUI.Server.LiveDataProvider.Server.Local.Host(null);
                    break;

                case "remote":
                    Logger.StartLogging(Msx.Application.Strings.Logging.LiveDataProviderLogFileName);
                    theHost = new WebUI.Server.LiveDataProvider.Server.Remote.Host(null);
                    break;

                // An unknown mode exits before any logging or host starts.
                default:
                    Console.WriteLine("!!!ERROR: Invalid option '{0}'", selectedMode);
                    return;
            }
            theHost.Start();

            TextReader tin = Console.In;
            Console.WriteLine("Press 'q' to Stop");
            // Any non-empty line ends the wait, not only 'q'; an empty line or end of input keeps
            // waiting, rechecking every 500 ms.
            while (string.IsNullOrEmpty(tin.ReadLine()))
            {
                Thread.Sleep(500);
            }

            theHost.QueryStop();

            theHost.Stop();
        }
    }
}
