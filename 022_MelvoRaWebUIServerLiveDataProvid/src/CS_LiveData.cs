/*
 * Serves live monitoring data through the ILiveData interface: performance sets, service status,
 * event log status and event log details. The Remote LiveData takes a list of servers and queries
 * each one. For status and details it picks one of three routes per server: a pipe proxy when
 * Host.CreateRemoteClient returns a client, the Host caches when the name is the local machine, or
 * a remote service call otherwise. Failures for one server become error entries, so the other
 * servers still report. The Local Host runs a NetTcp server on localhost for the Local LiveData,
 * which answers only for the local machine. QueryCSharp reads Windows event logs by building an
 * XPath-in-XML query, reading every matching record and returning them in reverse of the order
 * read.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using Log = MelvoRa.Cymerel.Logging.Log;
using Csb = MelvoRa.Cymerel;

using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading.Tasks;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    namespace Remote {

        /// <inheritdoc cref="LiveDataProvider.Lib.ILiveData" />
        public class LiveData : LiveDataProvider.Lib.ILiveData
        {
            /// <summary>
            /// Queries the servers one after another, in list order. For each server it uses the
            /// pipe proxy when Host.CreateRemoteClient yields a client, and
            /// Services.GetPerfDataForServer otherwise; this method has no separate local-machine
            /// branch. An exception for one server is logged and turned into an error PerfDataSet
            /// for that server, so the loop goes on and the list still holds an entry for that
            /// server.
            /// </summary>
            public PerfDataSetList GetPerfData(PerfDataParams perfDataParams)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting Performance Data ....");

                List<PerfDataSet> sets = new List<PerfDataSet>();

                foreach (string server in perfDataParams.Servers)
                {
                    try
                    {
                        IClient client = Host.CreateRemoteClient(server);
                        if (null != client)
                        {
                            // Service via PIPE from local server (only implemented for Win32 currently)
                            sets.AddRange(client.GetPipeProxy().GetPerfData(perfDataParams).Data);
                        }
                        else
                        {
                            sets.AddRange(Services.GetPerfDataForServer(server, perfDataParams).Data);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.LiveDataProvider.Error($"!!!ERROR: getting perf data for server '{server}' failed", e);
                        sets.Add(new PerfDataSet(server, e));
                    }
                }

                Log.LiveDataProvider.Info($"returning Perf Data List (count = {sets.Count}) [runtime = {fullWatch.Elapsed}]");

                return new PerfDataSetList(sets);
            }

            /// <summary>
            /// Starts one task per server so the servers are queried concurrently, then blocks
            /// until all of them finish. Each per-server call catches exceptions from fetching and
            /// returns an error entry instead, so one unreachable server does not hide the others'
            /// results.
            /// </summary>
            public ServiceStatusResultList GetServiceStatus(ServiceStatusParam serviceStatusParam)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting Service Status ....");

                List<Task<ServiceStatusResultList>> tasks = new List<Task<ServiceStatusResultList>>();

                foreach (string server in serviceStatusParam.Servers)
                {
                    // The lambda captures the loop variable server; in C# foreach gives each
                    // iteration its own variable, so each task sees its own server name.
                    tasks.Add(Task.Run(async () => { return await this.GetServiceStatusForServerAsync(server); }));
                }

                Task[] taskArray = tasks.ToArray();
                // WaitAll must complete before task.Result is read below; if a task faulted
                // anyway, WaitAll throws an AggregateException and no list is returned.
                Task.WaitAll(taskArray);

                // collect result
                List<ServiceStatusResult> allResults = new List<ServiceStatusResult>();

                // Results are appended in the order of the tasks list, which is the order of the
                // Servers list. Example: servers A and B returning 3 and 2 entries give a list of
                // 5, with A's three first.
                tasks.ForEach(task => allResults.AddRange(task.Result.Data));

                Log.LiveDataProvider.Info($"returning ServiceStatus List (count = {allResults.Count}) [runtime = {fullWatch.Elapsed}]");

                return new ServiceStatusResultList(allResults);
            }

            /// <summary>
            /// Uses the same fan-out and collection as GetServiceStatus, but each server's task
            /// receives the whole statusParam, so its filters apply to every server.
            /// </summary>
            public EventLogStatusResultList GetEventLogStatus(EventLogStatusParam statusParam)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting EventLog Status ....");

                List<Task<EventLogStatusResultList>> tasks = new List<Task<EventLogStatusResultList>>();

                foreach (string server in statusParam.Servers)
                {
                    // All tasks share the same statusParam object; the pipe branch sets its Servers
                    // list on a copy.
                    tasks.Add(Task.Run(async () => { return await this.GetEventLogStatusForServerAsync(server, statusParam); }));
                }

                Task[] taskArray = tasks.ToArray();
                Task.WaitAll(taskArray);

                // collect results
                List<EventLogStatusResult> allResults = new List<EventLogStatusResult>();

                tasks.ForEach(task => allResults.AddRange(task.Result.Data));

                Log.LiveDataProvider.Info($"returning EventLog Status list (count={allResults.Count}) runtime={fullWatch.Elapsed}");

                return new EventLogStatusResultList(allResults);
            }

            /// <summary>
            /// Details come from the single server named in detailsParam.Server. It uses the same
            /// route order as the per-server status methods: pipe proxy first, then the local
            /// EventLogCache, then the remote EventLog service. Failures are logged and returned as
            /// an EventLogDetailsResult built from the exception, so callers get a result object
            /// rather than an exception.
            /// </summary>
            public EventLogDetailsResult GetEventLogDetails(EventLogDetailsParam detailsParam)
            {
                EventLogDetailsResult result = null;
                Stopwatch watch = Stopwatch.StartNew();
                Log.LiveDataProvider.Debug("Start getting EventLog Details ....");

                try
                {
                    IClient iClient = Host.CreateRemoteClient(detailsParam.Server);
                    if (null != iClient)
                    {
                        // Service via PIPE from local server (only implemented for Win32 currently)
                        result= iClient.GetPipeProxy().GetEventLogDetails(detailsParam);
                    }
                    else if (Csb.Util.Services.IsLocalhost(detailsParam.Server))
                    {
                        // this is the local server !
                        result = new EventLogDetailsResult(Host.EventLogCache.QueryEventDetails(detailsParam));
                    }
                    else
                    {
                        // Service via remote service (not implemented for Win32 currently)
                        result = EventLog.Services.GetEventLogDetails(detailsParam);
                    }
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: getting EventLog Details failed", e);
                    result = new EventLogDetailsResult(e);
                }

                Log.LiveDataProvider.Info($"Getting EventLog Details finished [runtime={watch.Elapsed}]");
                return result;
            }

            /// <summary>
            /// Runs synchronously inside a pool task started by GetEventLogStatusForServerAsync.
            /// The order of the checks matters: a pipe client takes priority even for the local
            /// machine, and only without one is the local-machine case tested before falling back
            /// to the remote service.
            /// </summary>
            private EventLogStatusResultList GetEventLogStatusForServer(string server, EventLogStatusParam statusParam) {
                Stopwatch watch = Stopwatch.StartNew();
                Log.LiveDataProvider.Debug($"Try getting eventLog status for server '{server}'");
                EventLogStatusResultList result = null;
                string runMode = "successfully";
                try {
                    IClient iClient = Host.CreateRemoteClient(server);
                    if (null != iClient) {
                        // Service via PIPE from local server (only implemented for Win32 currently)
                        EventLogStatusParam statusParamForServer = new EventLogStatusParam(null);
                        // A copy of the caller's object, so setting Servers next leaves the shared
                        // parameter of the other servers' tasks as it is.
                        statusParamForServer = ObjectCopier.Clone(statusParam);
                        // The pipe call receives a parameter whose server list holds only this
                        // server, not the caller's full list.
                        statusParamForServer.Servers = new List<string>() {server};
                        result = iClient.GetPipeProxy().GetEventLogStatus(statusParamForServer);
                    } else if (Csb.Util.Services.IsLocalhost(server)) {
                        // this is the local server !
                        result = EventLog.Services.CreateEventLogStatusForServer(server, Host.EventLogCache.QueryEvents(statusParam));
                    } else {
                        // Service via remote service (not implemented for Win32 currently)
                        result = EventLog.Services.GetEventLogStatusForServer(server, statusParam);
                    }
                } catch (Exception e) {
                    Log.LiveDataProvider.Error($"!!!ERROR: getting eventLog status for server '{server}' failed", e);
                    // The error entry carries the server name, so once all servers' results are
                    // merged the caller can tell which server failed.
                    result = new EventLogStatusResultList(new EventLogStatusResult(server, e));
                    runMode = "with Errors";
                }

                Log.LiveDataProvider.Info($"Getting service status for server '{server}' finished {runMode} [runtime={watch.Elapsed}]");
                return result;
            }

            /// <summary>
            /// Wraps the synchronous per-server call in Task.Run and returns the value the lambda
            /// stored in result; the await ensures the assignment has happened before result is
            /// read.
            /// </summary>
            private async Task<EventLogStatusResultList> GetEventLogStatusForServerAsync(string server, EventLogStatusParam statusParam)
            {
                EventLogStatusResultList result = null;
                await Task<EventLogStatusResultList>.Run(() => result = this.GetEventLogStatusForServer(server, statusParam));
                return result;
            }

            /// <summary>
            /// Uses the same route order as GetEventLogStatusForServer: pipe client first, then the
            /// local ServiceStatusCache, then the remote Services call. The pipe request is built
            /// fresh with only this server in its list. The local branch does not pass the server
            /// name, because QueryServiceStatus takes no argument.
            /// </summary>
            private ServiceStatusResultList GetServiceStatusForServer(string server)
            {
                Stopwatch watch = Stopwatch.StartNew();
                Log.LiveDataProvider.Debug($"Try getting service status for server '{server}'");
                string runMode = "successfully";

                // Declared without a value; every path through the try and the catch assigns it
                // before the return.
                ServiceStatusResultList result;
                try
                {
                    IClient iClient = Host.CreateRemoteClient(server);
                    if (null != iClient)
                    {
                        // Service via PIPE from local server (only implemented for Win32 currently)
                        result = iClient.GetPipeProxy().GetServiceStatus(new ServiceStatusParam(new List<string> { server }));
                    }
                    else if (Csb.Util.Services.IsLocalhost(server))
                    {
                        // this is the local server !
                        result = Host.ServiceStatusCache.QueryServiceStatus();
                    }
                    else
                    {
                        // Service via remote service (not implemented for Win32 currently)
                        result = Services.GetServiceStatus(server);
                    }
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: getting service status for server '{server}' failed", e);
                    result = new ServiceStatusResultList(new ServiceStatusResult(server, e));
                    runMode = "with Errors";
                }

                Log.LiveDataProvider.Debug($"Getting service status for server '{server}' finished {runMode} [runtime={watch.Elapsed}]");

                return result;
            }

            /// <summary>
            /// Same wrapping as GetEventLogStatusForServerAsync: the awaited pool task fills result
            /// before it is returned.
            /// </summary>
            private async Task<ServiceStatusResultList> GetServiceStatusForServerAsync(string server)
            {
                ServiceStatusResultList result = null;

                await Task<ServiceStatusResultList>.Run(() => result = this.GetServiceStatusForServer(server));
                return result;
            }
        }
    }

    namespace Local {

        /// <inheritdoc />
        public class Host : Server.Host {
            /// <inheritdoc />
            public Host(IServiceSignal serviceSignal)
                : base(serviceSignal) {}

            protected override string MonitorWorkerThreadName => "LiveDataProvider_Local_MonitorThread";
            protected override string LogFileName             => Msx.Application.Strings.Logging.LiveDataProviderLocalLogFileName;

            /// <summary>
            /// Selects the LiveDataProviderLocal section of a ConfigINI constructed with a null
            /// argument.
            /// </summary>
            protected override Msx.Application.ConfigINI.LiveDataProviderConfig CreateIni() {
                return new Msx.Application.ConfigINI(null).LiveDataProviderLocal;
            }

            /// <summary>
            /// Hosts the LiveData type of this Local namespace, not the Remote one. It listens at
            /// host name localhost, with the port and timeout taken from Ini.
            /// </summary>
            protected override IServer CreateServer() {
                return new Lib.NetTcp.Server(typeof(LiveData), new Lib.NetTcp.Parameter("localhost", Ini.Port, Ini.Timeout));
            }
        }

        /// <summary>
        /// Answers only for the local machine. Each method first checks that the request names a
        /// local server, and reports an error result when it does not.
        /// </summary>
        public class LiveData : LiveDataProvider.Lib.ILiveData
        {

            /// <summary>
            /// Two nested try blocks keep failures apart. The outer one catches a server list
            /// without the local machine and reports it under all server names joined by ';'. The
            /// inner one catches a failing perf query and reports it under the local server name.
            /// Example: servers ["db1","web2"], neither of them local, give one error set named
            /// "db1;web2".
            /// </summary>
            public PerfDataSetList GetPerfData(PerfDataParams perfDataParams)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting Performance Data ....");

                List<PerfDataSet> sets = new List<PerfDataSet>();

                try
                {
                    string server = FindLocahostInServerList(perfDataParams.Servers);

                    try
                    {
                        sets.AddRange(Services.GetPerfDataForServer(server, perfDataParams).Data);
                    }
                    catch (Exception e)
                    {
                        Log.LiveDataProvider.Error($"!!!ERROR: getting perf data for server '{server}' failed", e);
                        sets.Add(new PerfDataSet(server, e));
                    }
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: Getting EventLog status for servers '{String.Join(";", perfDataParams.Servers)}' failed", e);
                    sets.Add(new PerfDataSet(String.Join(";", perfDataParams.Servers), e));
                }

                Log.LiveDataProvider.Info($"returning Perf Data List (count = {sets.Count}) [runtime = {fullWatch.Elapsed}]");

                return new PerfDataSetList(sets);

            }

            public ServiceStatusResultList GetServiceStatus(ServiceStatusParam serviceStatusParam)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting Service Status ....");

                ServiceStatusResultList result;

                try
                {
                    // Called only for its check: it throws when no local server is listed, and its
                    // return value is not needed because QueryServiceStatus takes no server.
                    FindLocahostInServerList(serviceStatusParam.Servers);
                    result = Host.ServiceStatusCache.QueryServiceStatus();
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: Getting Service status for servers '{String.Join(";", serviceStatusParam.Servers)}' failed", e);
                    result = new ServiceStatusResultList(new ServiceStatusResult(String.Join(";", serviceStatusParam.Servers), e));
                }

                Log.LiveDataProvider.Info($"returning ServiceStatus List [runtime = {fullWatch.Elapsed}]");

                return result;
            }

            public EventLogStatusResultList GetEventLogStatus(EventLogStatusParam statusParam)
            {
                Stopwatch fullWatch = Stopwatch.StartNew();

                Log.LiveDataProvider.Debug("Start getting EventLog Status ....");

                EventLogStatusResultList result = null;

                try
                {
                    // The local server found in the list names the result entries, while
                    // statusParam goes to EventLogCache.QueryEvents unchanged, including its full
                    // Servers list.
                    result = EventLog.Services.CreateEventLogStatusForServer(FindLocahostInServerList(statusParam.Servers), Host.EventLogCache.QueryEvents(statusParam));
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: Getting EventLog status for servers '{String.Join(";", statusParam.Servers)}' failed", e);
                    result = new EventLogStatusResultList(new EventLogStatusResult(String.Join(";", statusParam.Servers), e));
                }


                Log.LiveDataProvider.Info($"returning EventLog Status list runtime={fullWatch.Elapsed}");

                return result;
            }

            /// <summary>
            /// A non-local server is turned into an exception so it takes the same logging and
            /// error-result path as a failed query. On success the return inside try leaves the
            /// method at once, so the closing runtime log line is written only when an error was
            /// caught.
            /// </summary>
            public EventLogDetailsResult GetEventLogDetails(EventLogDetailsParam detailsParam)
            {
                EventLogDetailsResult result;
                Stopwatch watch = Stopwatch.StartNew();
                Log.LiveDataProvider.Debug("Start getting EventLog Details ....");

                try
                {
                    if (!Csb.Util.Services.IsLocalhost(detailsParam.Server))
                    {
                        throw new Exception("Server '" + detailsParam.Server + "' is not local server");
                    }
                    else
                    {
                        return new EventLogDetailsResult(Host.EventLogCache.QueryEventDetails(detailsParam));
                    }
                }
                catch (Exception e)
                {
                    Log.LiveDataProvider.Error($"!!!ERROR: Getting EventLog Details for server '{detailsParam.Server}' failed", e);
                    result = new EventLogDetailsResult(e);
                }

                Log.LiveDataProvider.Info($"Getting EventLog Details finished [runtime={watch.Elapsed}]");
                return result;
            }

            /// <summary>
            /// Returns the first name that IsLocalhost accepts and ignores any later local names.
            /// An empty list, or one with no local name, throws; the callers turn that into an
            /// error result. Example: ["srv9","localhost"] returns "localhost" if IsLocalhost
            /// accepts that name.
            /// </summary>
            private static string FindLocahostInServerList(List<string> servers)
            {
                // find first local server in list (should be one only)
                List<string> localServers = servers.Where(Csb.Util.Services.IsLocalhost).ToList();
                if (localServers.Count <= 0)
                {
                    throw new Exception($"Local Server not found in server list '{String.Join(";", servers)}'");
                }
                else
                    return localServers[0];
            }

        }
    }

    namespace EventLog
    {
        using System.Diagnostics.Eventing.Reader;

        using MelvoRa.Cymerel.Logging;


        /// <summary>
        /// All three public queries go through QueryEventsInternal. It takes -1 to mean no filter
        /// on recordid or maxcount, TimeSpan.Zero to mean no age limit, and a negative
        /// maxmessagesize to mean full descriptions.
        /// </summary>
        internal class QueryCSharp : IQuery
        {
            
            /// <summary>
            /// Looks up one record by its id, at any level and any age, with no count limit. It
            /// returns the first item of the reversed list, which is the last matching record read,
            /// or null after logging when nothing matches.
            /// </summary>
            public Lib.Event QueryEvent(string computername, string logfilename, string source, long recordid, int maxmessagesize)
            {
                {

                    List<Lib.Event> events = QueryEventsInternal(computername, logfilename, source, Level.All, TimeSpan.Zero, recordid, -1, maxmessagesize);
                    
                    if (events == null)
                    {
                        Log.LiveDataProvider.Error($"!!!ERROR: No Event with RecordID {recordid} found: returned list is NULL");
                        return null;
                    }
                    if (events.Count == 0)
                    {
                        Log.LiveDataProvider.Error($"!!!ERROR: No Event with RecordID {recordid} found: returned list count is 0");
                        return null;
                    }
                    // Several matches are only logged as a warning; the first entry is still
                    // returned.
                    if (events.Count > 1)
                    {
                        Log.LiveDataProvider.Warn($"**WARN: More than one Event with RecordID {recordid} found: count = {events.Count}");
                    }

                    return events[0];
                }
            }

            /// <summary>
            /// Counts by reading every matching event in full. Passing maxmessagesize 1 cuts each
            /// description through StringTools.LimitTo, but FormatDescription still runs for each
            /// record. Records missing creation time, record id or level are dropped by CreateEvent
            /// and not counted.
            /// </summary>
            public long QueryEventCount(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage)
            {
                return QueryEventsInternal(computername, logfilename, source, levelsToShow, maxage, -1, -1, 1).Count;
            }

            public List<Lib.Event> QueryEvents(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage, int maxcount, int maxmessagesize)
            {
                // With maxcount zero or less every matching event is returned; otherwise only the
                // first maxcount of the reversed list are kept.
                return QueryEventsInternal(computername, logfilename, source, levelsToShow, maxage, -1, maxcount, maxmessagesize);
            }

            #region private methods

            private string BuildQuery(string source, Level levelsToShow, TimeSpan maxage, long recordid)
            {
                List<string> conditions = new List<string>();

                if (TimeSpan.Zero != maxage)
                {
                    // The less-than sign is written as an entity because the query is embedded in
                    // XML. Example: a maxage of 1 hour gives timediff(@SystemTime) &lt;= 3600000.
                    conditions.Add($"TimeCreated[timediff(@SystemTime) &lt;= {maxage.TotalMilliseconds}]");
                }

                if (!string.IsNullOrEmpty(source))
                {
                    conditions.Add("Provider[@Name=" + ToQueryLiteral(source) + "]");
                }

                if (-1 != recordid)
                {
                    conditions.Add($"EventRecordID = {recordid}");
                }

                // HasFlag(Level.All) is true only when every bit of Level.All is set in
                // levelsToShow, so any narrower set takes this branch. Example: Error|Warning
                // gives (Level = 2 or Level = 3). If none of the four flags is present, filters
                // stays empty and no level condition is added, so all levels come back.
                if (!levelsToShow.HasFlag(Level.All))
                {
                    List<string> filters = new List<string>();
                    // sehe MSDN-Beispiele: https://msdn.microsoft.com/en-us/library/System.Diagnostics.Eventing.Reader.EventLogQuery_Properties(v=vs.110).aspx
                    // unter Query

                    if (levelsToShow.HasFlag(Level.Error))
                        filters.Add("Level = 2");

                    if (levelsToShow.HasFlag(Level.Warning))
                        filters.Add("Level = 3");

                    if (levelsToShow.HasFlag(Level.Success))
                        filters.Add("Level = 0");

                    if (levelsToShow.HasFlag(Level.Info))
                        filters.Add("Level = 4");

                    if (filters.Count > 0)
                    {
                        conditions.Add("(" + string.Join(" or ", filters) + ")");
                    }
                }

                // With no conditions this yields *[System[]], and the Path values below point at
                // Application; QueryEventsInternal puts the caller's log name in their place.
                string allConditions = string.Join(" and ", conditions);

                return "<QueryList>" +
                    "  <Query Id=\"0\" Path=\"Application\">" +
                    "    <Select Path=\"Application\">" +
                    "        *[System[" + allConditions + "]]" +
                    "    </Select>" +
                    "  </Query>" +
                    "</QueryList>";
            }

            /// <summary>
            /// Wraps value in an XPath string literal. It uses single quotes unless value contains
            /// one, then double quotes, and removes any copy of the chosen quote so the literal
            /// cannot end early. SecurityElement.Escape then turns XML special characters into
            /// entities, which the XML parser decodes before XPath reads the literal. Example:
            /// O'Neil becomes "O&amp;apos;Neil", read as "O'Neil"; a value holding both kinds of
            /// quote loses its double quotes.
            /// </summary>
            private static string ToQueryLiteral(string value)
            {
                string quote = value.Contains("'") ? "\"" : "'";
                return quote + System.Security.SecurityElement.Escape(value.Replace(quote, string.Empty)) + quote;
            }

            /// <summary>
            /// Maps the numeric event level onto EventLevel; any value not listed here maps to
            /// Unknown.
            /// </summary>
            private static Lib.Event.EventLevel FromByte(byte level)
            {
                // These numbers are the same ones BuildQuery uses in its Level filters, so a
                // filtered level maps back to the matching EventLevel.
                switch (level)
                {
                    case 2: // Error
                        return Lib.Event.EventLevel.Error;
                    case 3: // Warning
                        return Lib.Event.EventLevel.Warning;
                    case 4: // Information
                        return Lib.Event.EventLevel.Information;

                    case 0: // Success
                        return Lib.Event.EventLevel.Success;

                    default:
                        return Lib.Event.EventLevel.Unknown;
                }
            }

            /// <summary>
            /// Returns null when creation time, record id or level is missing; QueryEventsInternal
            /// skips such records. Otherwise the event starts with TaskDisplayName as its task text
            /// and an empty Description.
            /// </summary>
            private static Lib.Event CreateEvent(EventRecord obj, int maxmessagesize)
            {
                if (!(obj.TimeCreated.HasValue && obj.RecordId.HasValue && obj.Level.HasValue))
                {
                    return null;
                }

                Lib.Event result = new Lib.Event(obj.TimeCreated.Value, FromByte(obj.Level.Value), obj.Id, obj.RecordId.Value, obj.TaskDisplayName, string.Empty);

                try
                {
                    // A maxmessagesize above zero cuts the description through LimitTo and one
                    // below zero keeps it whole. Exactly zero skips FormatDescription, so
                    // Description stays empty.
                    if (maxmessagesize > 0)
                        result.Description = StringTools.LimitTo(obj.FormatDescription(), maxmessagesize, true);
                    else if (maxmessagesize < 0)
                        result.Description = obj.FormatDescription();
                }
                catch (EventLogException ex)
                {
                    // Only EventLogException is caught here, and the event is still returned with
                    // the error text as its description; other exceptions propagate to the caller.
                    result.Description = $"!!!ERROR getting description: {ex}";
                    Log.LiveDataProvider.Error($"!!!ERROR getting description: {ex}");
                }

                return result;

            }

            private List<Lib.Event> QueryEventsInternal(string computername, string logfilename, string source, Level levelsToShow, TimeSpan maxage, long recordid, int maxcount, int maxmessagesize)
            {
                Stopwatch watch = Stopwatch.StartNew();

                string queryXml = this.BuildQuery(source, levelsToShow, maxage, recordid);
                if (!string.IsNullOrEmpty(logfilename))
                {
                    // BuildQuery always writes Application into both Path attributes; this swaps
                    // in the XML-escaped log name. A null or empty logfilename keeps Application.
                    queryXml = queryXml.Replace("Path=\"Application\"", "Path=\"" + System.Security.SecurityElement.Escape(logfilename) + "\"");
                }
                EventLogQuery eventsQuery = new EventLogQuery(logfilename, PathType.LogName, queryXml);

                // The session targets computername and is disposed in the finally block, after the
                // using block has closed the reader.
                EventLogSession ss = eventsQuery.Session = new EventLogSession(computername);

                try
                {
                    using (EventLogReader reader = new EventLogReader(eventsQuery))
                    {
                        List<Lib.Event> events = new List<Lib.Event>();

                        Log.LiveDataProvider.Debug("Start iterating events from server " + computername);

                        // Reads until ReadEvent returns null, which marks the end of the results.
                        // Every matching record is read and converted before maxcount is applied.
                        for (EventRecord eventdetail = reader.ReadEvent(); eventdetail != null; eventdetail = reader.ReadEvent())
                        {
                            var eve = CreateEvent(eventdetail, maxmessagesize);
                            if (eve != null)
                            {
                                events.Add(eve);
                            }
                        }

                        if (events.Count > 0)
                        {
                            Log.LiveDataProvider.Debug("reverse events from server " + computername);
                            // Reverses the read order so the last records read come first; the
                            // count cut below relies on this. Example: 10 events with maxcount 3
                            // are reversed, then RemoveRange(3, 7) keeps the last three read.
                            events.Reverse();

                            if (maxcount > 0)
                            {
                                if (events.Count > maxcount)
                                {
                                    var range = events.Count - maxcount;
                                    events.RemoveRange(maxcount, range);
                                }
                            }
                        }


                        Log.LiveDataProvider.Debug($"return {events.Count} events from server {computername}; runtime= {watch.Elapsed} ");
                        
                        return events;
                    }
                }
                finally
                {
                    ss?.Dispose();
                }

            }

            #endregion private methods
        }
    }
}
