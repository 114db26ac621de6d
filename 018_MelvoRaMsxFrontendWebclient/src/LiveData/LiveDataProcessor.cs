/*
 * Queries a LiveDataProvider process over a named pipe for event log details, event lists,
 * performance data and service status. All instances share one static client, which is created
 * lazily under a lock. Each query calls the pipe proxy. If the reply carries an error or no data,
 * it logs and throws a plain Exception; otherwise it returns the payload. The methods are virtual
 * so a subclass can wrap them, and the settable MyClient lets that subclass drop the shared
 * client.
 */
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib.NamedPipe;
using Client = MelvoRa.WebUI.Server.LiveDataProvider.Lib.NamedPipe.Client;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.LiveData
{
  /// <summary>
  /// LiveDataProvider client for events, perfdata and service status.
  /// </summary>
  public class LiveDataProcessor : ILiveDataProcessor
  {
    /// <summary>
    /// Logger.
    /// </summary>
    private readonly ILogger<LiveDataProcessor> _logger;

    /// <summary>
    /// Guards both the creation and the replacement of the shared client, so callers that arrive
    /// together at first use build only one client.
    /// </summary>
    private static readonly object LockClientAccess = new object();

    private static IClient _lvDataClient;

    protected static IClient MyClient
    {
      get
      {
        lock (LockClientAccess)
        {
          // A null field, whether at startup or after the setter reset it, makes the next read
          // create and initialize a fresh client.
          if (_lvDataClient == null)
          {
            _lvDataClient = new Client();
            _lvDataClient.Initialize(new CommunicationParameter(60));
          }
          return _lvDataClient;
        }
      }
      set
      {
        lock (LockClientAccess)
        {
          _lvDataClient = value;
        }
      }
    }

    public LiveDataProcessor(ILogger<LiveDataProcessor> logger)
    {
      _logger = logger;
    }

    public virtual Event GetEventDetails(EventLogDetailsParam param)
    {
      var eventLogDetailsResult = MyClient.GetPipeProxy().GetEventLogDetails(param);

      // Unlike the other queries, this one checks the result's Error instead of a null Data.
      if (eventLogDetailsResult.Error != null)
      {
        _logger.LogError("Communication to LiveDataProvider failed: {LiveDataError}", eventLogDetailsResult.Error.AsString());
        throw new Exception(eventLogDetailsResult.Error.AsString());
      }
      return eventLogDetailsResult.Event;
    }

    public virtual IEnumerable<EventLogStatusResult> GetEvents(EventLogStatusParam param)
    {
      var eventLogStatusResultList = MyClient.GetPipeProxy().GetEventLogStatus(param);

      // Only a null Data list is rejected; an empty list is returned as a valid result.
      if (eventLogStatusResultList.Data == null)
      {
        string msg = "LiveDataProvider returns NULL for GetEventLogStatus";
        _logger.LogError(msg);
        throw new Exception(msg);
      }
      return eventLogStatusResultList.Data;
    }

    public virtual IEnumerable<PerfDataSet> GetPerfData(PerfDataParams perfDataParams)
    {
      var perfDataSetList = MyClient.GetPipeProxy().GetPerfData(perfDataParams);

      if (perfDataSetList.Data == null)
      {
        string msg = "LiveDataProvider returns NULL for GetPerfData";
        _logger.LogError(msg);
        throw new Exception(msg);
      }
      return perfDataSetList.Data;
    }

    public virtual IEnumerable<ServiceStatusResult> GetServiceStatus(ServiceStatusParam param)
    {
      var serviceStatusResultList = MyClient.GetPipeProxy().GetServiceStatus(param);

      if (serviceStatusResultList.Data == null)
      {
        string msg = "LiveDataProvider returns NULL for GetServiceStatus";
        _logger.LogError(msg);
        throw new Exception(msg);
      }
      return serviceStatusResultList.Data;
    }
  }
}
