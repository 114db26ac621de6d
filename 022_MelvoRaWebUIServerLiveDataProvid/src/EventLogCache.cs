/*
 * Keeps an in-memory snapshot of the local event log and answers queries from it. Update fetches
 * with the configured limits and then swaps the whole list under the lock, so readers never see a
 * half-built list. QueryEvents filters, sorts and caps the snapshot, and QueryEventDetails finds
 * one record by id. Both hand out JSON clones, so truncating a description changes only the
 * caller's copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Cymerel.Util;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal class EventLogCache
    {
        /// <summary>
        /// The lock is static, so every instance shares it, while Cache belongs to each instance.
        /// </summary>
        private static readonly object CacheLock = new object();

        internal List<Event> Cache = new List<Event>();
        internal int CacheMaxAge { get; set; } = 168; // 7 days in hours
        internal int CacheMaxCount { get; set; } = 10000; // 10000 entries
        internal int CacheMaxMessageSize { get; set; } = -1; // no message size limit

        internal void Update()
        {
            Log.LiveDataProvider.Info("Updating Cache...");
            var servers = new List<string> { "localhost" };

            var param = new EventLogStatusParam(servers)
            {
                MaxCount = CacheMaxCount,
                MaxAge = CacheMaxAge,
                MaxMessageSize = CacheMaxMessageSize,
                ShowErrors = true,
                ShowWarning = true,
                ShowInfo = true,
                ShowInfoSuccess = true
            };
            try
            {
                // The event log is read before the lock is taken, so queries are not blocked while
                // it loads. If this throws, the previous Cache stays in place.
                var data = EventLog.Services.GetEventLogsForServer("localhost", param);
                lock (CacheLock)
                {
                    Cache = ObjectCopier.CloneList(data);
                }

                Log.LiveDataProvider.Info($"{Cache.Count} items in Cache");
            }
            catch (Exception ex)
            {
                Log.LiveDataProvider.Error("!!!ERROR: Updating EventLog cache failed: ", ex);
            }
        }

        internal List<Event> QueryEvents(EventLogStatusParam param)
        {
            lock (CacheLock)
            {
                Log.LiveDataProvider.Info($"{Cache.Count} items in Cache - try find items");

                // MaxAge is in hours and measured against local time. For example, 24 drops every
                // event created at or before now minus 24 hours.
                var maxAge = DateTime.Now - TimeSpan.FromHours(param.MaxAge);
                var resultList = ObjectCopier.CloneList(Cache.Where(e =>
                {
                    if (e.Created <= maxAge)
                        return false;
                    // && binds tighter than ||, so each level is checked against its own Show
                    // flag. An event passes when any one of the four pairs matches.
                    return param.ShowErrors && e.Level == Event.EventLevel.Error ||
                           (param.ShowInfo && e.Level == Event.EventLevel.Information) ||
                           (param.ShowWarning && e.Level == Event.EventLevel.Warning) ||
                           (param.ShowInfoSuccess && e.Level == Event.EventLevel.Success);
                }).OrderByDescending(e => e.Created).Take(param.MaxCount));

                // A MaxMessageSize of zero or less leaves descriptions at full length. Truncation
                // is applied only to the cloned results.
                if (param.MaxMessageSize > 0)
                {
                    resultList.ForEach(p => { p.Description = StringTools.LimitTo(p.Description, param.MaxMessageSize, true); });
                }

                Log.LiveDataProvider.Info($"return {resultList.Count} items");


                return resultList;
            }
        }

        internal Event QueryEventDetails(EventLogDetailsParam Params)
        {
            lock (CacheLock)
            {
                Log.LiveDataProvider.Info($"{Cache.Count} items in Cache - try find item with id '{Params.RecordId}'");
                // Record ids are expected to be unique: zero matches or several matches both throw
                // instead of returning an event.
                var resultList = Cache.Where(e => e.EventRecordID == Params.RecordId).ToList();
                if (resultList.Count == 0)
                    throw new Exception($"Item with id '{Params.RecordId}' not found in cache");
                if (resultList.Count > 1)
                    throw new Exception(
                        $"Multiple items with id '{Params.RecordId}' not found in cache: {resultList.Count}");

                var detailEvent = ObjectCopier.Clone(resultList[0]);
                if (Params.MaxMessageSize > 0) detailEvent.Description = StringTools.LimitTo(detailEvent.Description, Params.MaxMessageSize, true);
                return detailEvent;
            }
        }
    }
}
