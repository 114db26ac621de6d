/*
 * Holds the latest local service status snapshot. The timer calls Update to replace it, and
 * QueryServiceStatus returns it, refreshing it first when it holds no entries. Both paths take the
 * same lock, so a query waits while an update runs.
 */
using MelvoRa.Cymerel.Logging;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal class ServiceStatusCache
    {
        private static readonly object CacheLock = new object();

        internal ServiceStatusResultList Cache { get; private set; } = new ServiceStatusResultList((System.Collections.Generic.ICollection<ServiceStatusResult>)null);

        /// <summary>
        /// Callers must already hold CacheLock.
        /// </summary>
        private void UpdateNoLock()
        {
            Log.LiveDataProvider.Info("Updating Cache...");
            Cache = Services.GetServiceStatusLocal();
            Log.LiveDataProvider.Info($"Updating Cache finished: {Cache.Data?.Count} items in Cache");
        }

        internal void Update()
        {
            lock (CacheLock)
            {
                UpdateNoLock();
            }
        }

        internal ServiceStatusResultList QueryServiceStatus()
        {
            lock (CacheLock)
            {
                // An empty snapshot is refreshed synchronously inside the lock. The cached object
                // itself is returned, not a copy.
                if (Cache.Data.Count <= 0)
                {
                    Log.LiveDataProvider.Warn("Cache is empty - try to update first");
                    UpdateNoLock();
                }

                return Cache;
            }
        }
    }
}
