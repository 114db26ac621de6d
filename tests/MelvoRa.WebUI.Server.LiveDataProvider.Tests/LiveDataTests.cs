/*
 * Tests the live data provider from three sides. A NetTcp client asks a local host for performance
 * data. The remote relay is exercised with relaying switched on in the INI. The console app's
 * command line is checked by calling its private Main. The local host is started once for the
 * round-trip class through an xUnit class fixture, and Retry polls until it answers. Parallel runs
 * are switched off for the whole assembly, because Console.SetOut replaces the writer for the
 * entire process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using MelvoRa.Msx.Application;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using MelvoRa.WebUI.Server.LiveDataProvider.Server;
using Xunit;

// The command line tests capture Console.Out, which nothing else may write to meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelvoRa.WebUI.Server.LiveDataProvider.Tests
{
    /// <summary>
    /// xUnit creates one instance before the first test of the class and disposes it after the
    /// last, so every round-trip test talks to the same running host.
    /// </summary>
    public sealed class LocalHostFixture : IDisposable
    {
        internal readonly IHost Host = new Server.Local.Host(null);
        public LocalHostFixture() { Host.Start(); }
        /// <summary>
        /// QueryStop is called before Stop, so the host is asked to stop before it is stopped.
        /// </summary>
        public void Dispose() { Host.QueryStop(); Host.Stop(); }
    }

    public class RoundTripTests : IClassFixture<LocalHostFixture>
    {
        /// <summary>
        /// The fixture parameter is taken only so that xUnit starts the host before these tests
        /// run.
        /// </summary>
        public RoundTripTests(LocalHostFixture host) { }

        // Retries while the host opens and, for performance data, until the watcher started by the
        // first request has sampled.
        static T Retry<T>(Func<T> call, Func<T, bool> done)
        {
            // The loop allows up to 41 attempts spaced 500 ms apart, about 20 seconds in all.
            // While i < 40, exceptions are swallowed and the call is tried again. At i == 40 the
            // exception filter is false, so the exception escapes, and a result that is not done
            // is returned as it is.
            for (int i = 0; ; i++)
            {
                try { var r = call(); if (done(r) || i == 40) return r; }
                catch (Exception) when (i < 40) { }
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void LocalHostServesPerformanceValuesToNetTcpClient()
        {
            var param = new Lib.NetTcp.Parameter("localhost", new ConfigINI(null).LiveDataProviderLocal.Port, 10);
            IClient client = new Lib.NetTcp.Client(param);
            var data = Retry(() =>
            {
                // Initialize is repeated on each attempt, so a connection that failed while the
                // host was still opening is set up again.
                client.Initialize(param);
                return client.GetPipeProxy().GetPerfData(new PerfDataParams(new List<string> { "." }, "Processor", "% Processor Time", "_Total", 3, 1)).Data;
            }, d => d.Count > 0);
            Assert.NotEmpty(data);
            // Each returned sample must name the requested server "." and carry no error.
            Assert.All(data, d => { Assert.Equal(".", d.Server); Assert.Null(d.Error); });
        }

        [Fact]
        public void RemoteRelaysNonLocalServerThroughNetTcpClientToLocalHost()
        {
            WithRelay(server =>
            {
                // Error?.Message combined with == true treats a missing error as not done, so the
                // retry continues until the refusal arrives.
                var result = Retry(() => new Server.Remote.LiveData().GetServiceStatus(new ServiceStatusParam(new List<string> { server })).Data[0],
                    r => r.Error?.Message.StartsWith("Local Server not found") == true);
                // Only the local host's answer names its own refusal of the server.
                Assert.Equal($"Local Server not found in server list '{server}'", result.Error?.Message);
            });
        }

        // Runs the test with relaying on, for this machine under a name IsLocalhost does not take for
        // local: its first non-loopback address; the local host listens on every address.
        private static void WithRelay(Action<string> test)
        {
            var ini = new ConfigINI().RegIni;
            var section = Msx.Application.Strings.INI.LiveDataProviderRemote.SectionName;
            // Relaying is switched on only for the duration of the test, and the finally block
            // removes the value again so later tests read the default.
            ini.SetBool(section, Msx.Application.Strings.INI.LiveDataProviderRemote.RelayActive, true);
            try
            {
                // The address is the first IPv4 non-loopback address found on any interface. First
                // throws if the machine has none.
                test(NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address).First(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)).ToString());
            }
            finally
            {
                ini.RemoveValue(section, Msx.Application.Strings.INI.LiveDataProviderRemote.RelayActive);
            }
        }

        // The request to a relayed server names that server only; the other servers' requests keep the list they were given.
        [Fact]
        public void RemoteEventLogStatusAsksTheRelayedServerWithoutChangingTheServerList()
        {
            WithRelay(server =>
            {
                var param = new EventLogStatusParam(new List<string> { server, "localhost" });
                // Data[0] is the answer for the relayed server, because that server is first in
                // the list.
                var result = Retry(() => new Server.Remote.LiveData().GetEventLogStatus(param).Data[0],
                    r => r.Error?.Message.StartsWith("Local Server not found") == true);
                Assert.Equal($"Local Server not found in server list '{server}'", result.Error?.Message);
                // The caller's list must still hold both servers in their original order after the
                // call.
                Assert.Equal(new[] { server, "localhost" }, param.Servers);
            });
        }

        // A counter check that fails ends its own watcher's thread, not the process.
        [Fact]
        public void FailingCounterCheckEndsOnlyItsWatcher()
        {
            var checkedOnce = new ManualResetEventSlim();
            // The callback signals before it throws, so the wait below shows that the check ran at
            // least once.
            var watcher = new Cymerel.Performance.PerfCounterWatcher("Processor", "% Processor Time", "_Total", null, 1,
                (computer, category, name, instance, value, data) => { checkedOnce.Set(); throw new InvalidOperationException("counter gone"); });
            watcher.Start();
            // The wait times out after 30 seconds. Reaching Stop afterwards shows that the
            // exception did not bring down the test process.
            Assert.True(checkedOnce.Wait(TimeSpan.FromSeconds(30)));
            watcher.Stop();
        }
    }

    public class CommandLineTests
    {
        static string RunConsoleApp(params string[] args)
        {
            // Main is non-public, so it is found by reflection with the NonPublic and Static
            // binding flags.
            var main = Assembly.Load("MelvoRa.WebUI.Server.LiveDataProvider.ConsoleApp")
                .GetType("MelvoRa.WebUI.Server.LiveDataProvider.ConsoleApp.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            // Console.Out is restored in the finally block even when Main throws, and
            // MethodInfo.Invoke passes such an exception on wrapped in a
            // TargetInvocationException.
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(stdout); }
            return output.ToString();
        }

        [Fact]
        public void NoArgumentPrintsHelp() => Assert.Contains("-mode=local|remote  Specify a mode", RunConsoleApp());

        [Fact]
        public void WrongModePrintsError() => Assert.Contains("!!!ERROR: Invalid option 'bogus'", RunConsoleApp("-mode=bogus"));
    }
}
