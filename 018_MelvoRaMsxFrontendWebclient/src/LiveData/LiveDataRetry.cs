/*
 * Wraps every LiveDataProcessor query in up to three attempts. After a communication failure it
 * drops the shared pipe client, so the next attempt gets a fresh connection.
 */
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.LiveData
{
  /// <summary>
  /// Load data from liveData with retry
  /// </summary>
  public class LiveDataRetry : LiveDataProcessor
  {
    private readonly ILogger<LiveDataRetry> _logger;

    public LiveDataRetry(ILogger<LiveDataRetry> logger) : base(logger)
    {
      _logger = logger;
    }

    /// <summary>
    /// Only CommunicationException is retried; any other exception, including the base class's
    /// Exception for missing data, is passed on at once. Example: fail, fail, succeed returns the
    /// third result after two 500 ms pauses. Three failures rethrow the last exception.
    /// </summary>
    private TOutput GetData<TOutput, TInput>(Converter<TInput, TOutput> method, TInput parameter) where TOutput : class
    {
      TOutput data = null;

      for (int retry = 1; retry <= 3; retry++) // try 3 times
      {
        try
        {
          data = method(parameter);
        }
        catch (CommunicationException e)
        {
          _logger.LogError("Communication to LiveDataProvider failed: {ExceptionMessage}", e.Message);
          // must reset client (new connection)
          MyClient = null;

          if (retry >= 3)
          {
            throw;
          }

          // The client is static, so resetting MyClient above also makes every other instance
          // reconnect on its next call.
          Thread.Sleep(500);

          continue;
        }

        break;
      }

      return data;
    }

    public override Event GetEventDetails(EventLogDetailsParam param)
    {
      // Passing base.GetEventDetails as a delegate binds it to the base implementation, so the
      // retry loop does not call back into this override.
      return GetData(base.GetEventDetails, param);
    }

    public override IEnumerable<EventLogStatusResult> GetEvents(EventLogStatusParam param)
    {
      return GetData(base.GetEvents, param);
    }

    public override IEnumerable<PerfDataSet> GetPerfData(PerfDataParams perfDataParams)
    {
      return GetData(base.GetPerfData, perfDataParams);
    }

    public override IEnumerable<ServiceStatusResult> GetServiceStatus(ServiceStatusParam param)
    {
      return GetData(base.GetServiceStatus, param);
    }

  }
}
