/*
 * Base host for the live data provider service. Initialize starts the event log and service status
 * cache updaters, creates the subclass's server, schedules a logging call every 10 seconds and
 * starts the server. DoWork polls GlobalBuffer once a second for pending counter requests and
 * starts one PerfCounterWatcher per new set. Each watcher's callback feeds samples back into
 * GlobalBuffer. The two caches are static and are configured from the subclass's ini in the
 * constructor.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Cymerel.Performance;
using MelvoRa.Cymerel.Util;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using MelvoRa.Msx.Application;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    public abstract class Host : Worker, IHost
    {
        private CacheUpdater _eventLogCacheUpdater;
        /// <summary>
        /// Static and shared by every Host, so each construction overwrites its limits, and the
        /// last host built decides them.
        /// </summary>
        internal static readonly EventLogCache EventLogCache = new EventLogCache();
        internal static readonly ServiceStatusCache ServiceStatusCache = new ServiceStatusCache();

        protected ConfigINI.LiveDataProviderConfig Ini;
        private MonitorWorker _monitorWorker;
        private IServer _server;
        private readonly IServiceSignal _serviceSignal;
        private CacheUpdater _serviceStatusCacheUpdater;
        protected abstract string MonitorWorkerThreadName { get; }
        protected abstract string LogFileName { get; }
        
        protected abstract IServer CreateServer();
        protected abstract ConfigINI.LiveDataProviderConfig CreateIni();

        protected Host(IServiceSignal serviceSignal)
        {
            // CreateIni is virtual and called from the base constructor, so the override runs
            // before the subclass constructor body and cannot rely on subclass fields.
            Ini = CreateIni();
            _serviceSignal = serviceSignal;

            EventLogCache.CacheMaxAge = Ini.EventLogCache_MaxAge;
            EventLogCache.CacheMaxCount = Ini.EventLogCache_MaxCount;
            EventLogCache.CacheMaxMessageSize = Ini.EventLogCache_MaxMessageSize;
            EventLog.Services.UseWMI = Ini.EventLogUseWMI;
        }

        protected override void DoWork()
        {
            // Loops until the worker's stop flag is set, checking for new counter requests about
            // once a second.
            while (!_StopWorking)
            {
                _addNewWatchers();
                System.Threading.Thread.Sleep(1000);
            }
        }

        protected override void Initialize()
        {
            // The update intervals from the ini are read as seconds by CacheUpdater.
            _eventLogCacheUpdater = new CacheUpdater(Ini.EventLogCache_UpdateInterval,
                () => EventLogCache.Update());
            _eventLogCacheUpdater.Initialize();
            _serviceStatusCacheUpdater = new CacheUpdater(Ini.ServiceStatusCache_UpdateInterval,
                () => ServiceStatusCache.Update());
            _serviceStatusCacheUpdater.Initialize();
            _server = CreateServer();


            _monitorWorker = new MonitorWorker(MonitorWorkerThreadName, 1000);
            // DoAction runs now and then every 10 seconds, for as long as it returns Continue.
            _monitorWorker.TimerAction.AddTimedAction(SellenorDateTime.UtcNow, SellenorDuration.FromSeconds(10),
                DoAction);
            _monitorWorker.Start();
            _server.Start();
        }

        protected override void Terminate()
        {
            _monitorWorker.QueryStop();
            _monitorWorker.Stop();
            _server.Stop();

            foreach (var watcher in _watchers)
            {
                watcher.Value.QueryStop();
                watcher.Value.Stop();
            }

            _eventLogCacheUpdater.Terminate();
            _serviceStatusCacheUpdater.Terminate();
        }

        private TimerActionHandler.TimerResult DoAction()
        {
            // Passes the subclass's log file name to Logger.StartLogging on every tick.
            Logger.StartLogging(LogFileName);
            return TimerActionHandler.TimerResult.Continue;
        }

        /// <summary>
        /// Maps each set to the watcher started for it, using value equality. Entries are added but
        /// never removed here.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<PerfSet, PerfCounterWatcher> _watchers = new System.Collections.Generic.Dictionary<PerfSet, PerfCounterWatcher>();

        private void _addNewWatchers()
        {
            var currentPerfSet = GlobalBuffer.GetPerfSet();
            if (currentPerfSet == null) return;

            var removeList = new System.Collections.Generic.List<PerfSet>();
            foreach (var ps in currentPerfSet)
            {
                // A set that already has a watcher is not put into removeList, so it stays pending
                // and is logged on each poll.
                if (_watchers.ContainsKey(ps))
                {
                    Log.LiveDataProvider.InfoFormat("PerfCounterWatcher already startet on PerfSet [{0}]", ps.AsString());
                    continue;
                }

                try
                {
                    Log.LiveDataProvider.InfoFormat("Starting new PerfCounterWatcher on PerfSet [{0}]", ps.AsString());

                    // The PerfSet is passed as the callback's data object, so _notifyCounter can
                    // route samples to the matching buffer.
                    PerfCounterWatcher newWatcher = new PerfCounterWatcher(ps.Category, ps.Name, ps.Instance, ps.Computer, ps.Interval, _notifyCounter, ps);

                    _watchers[ps] = newWatcher;
                    newWatcher.Start();
                    // Only sets whose watcher was stored and started leave the pending list. If
                    // construction throws, nothing is stored, the set stays pending and is retried
                    // a second later. The error is also written as a sample so readers can see it.
                    removeList.Add(ps);
                }
                catch (Exception ex)
                {
                    Log.LiveDataProvider.ErrorFormat("!!!ERROR: Adding PerfCounterWatcher on PerfSet [{0}]", ps.AsString(), ex);
                    GlobalBuffer.AddData(ps, 0, ex);
                }
            }

            GlobalBuffer.RemovePerfSets(removeList);
        }

        private static void _notifyCounter(string computer, string perfCategory, string perfName, string instance, int value, object data)
        {
            // Samples without a data object are dropped. Otherwise data is the PerfSet handed over
            // when the watcher was built.
            if (data == null) return;
            GlobalBuffer.AddData(data as PerfSet, value);
        }

        void IHost.Start()
        {
            // The explicit IHost implementation forwards to Worker.Start, which drives Initialize
            // and DoWork.
            base.Start();
        }
    }
}
