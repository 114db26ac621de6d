using System.Collections.Generic;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.Msx.Frontend.Webclient.LiveData
{
    /// <summary>
    /// Reads live state from the servers: service status, filtered event log entries, single event
    /// details and performance data. All calls are synchronous, unlike ILiveDataService.
    /// Performance figures are always reported in kb, so callers must not treat them as bytes when
    /// scaling or comparing.
    /// </summary>
    public interface ILiveDataProcessor
    {
        /// <summary>
        /// Gets all information about services managed by firewatch
        /// </summary>
        /// <param name="param">Parameters</param>
        /// <returns>Collection with service object</returns>
        IEnumerable<ServiceStatusResult> GetServiceStatus(ServiceStatusParam param);

        /// <summary>
        /// Gets filtered events encapsulating informational entries made by software that is under supervision of the central event log framework. 
        /// </summary>
        /// <param name="param">Parameters for the events collection</param>
        /// <returns>Collection with event entries</returns>
        IEnumerable<EventLogStatusResult> GetEvents(EventLogStatusParam param);

        /// <summary>
        /// Gets details about a specific log event as well as many attached context objects
        /// </summary>
        /// <param name="param">Parameters</param>
        /// <returns>Provides access to event details</returns>
        Event GetEventDetails(EventLogDetailsParam param);

        /// <summary>
        /// Gets the collected performance data. Result is always in kb.
        /// </summary>
        /// <param name="perfDataParams">Parameters for performance data</param>
        /// <returns>Incremental data sets</returns>
        IEnumerable<PerfDataSet> GetPerfData(PerfDataParams perfDataParams);
    }
}
