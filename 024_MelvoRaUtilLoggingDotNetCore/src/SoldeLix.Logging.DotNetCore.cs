/*
 * Adapts the MelvoRa ILog logging interface onto Microsoft.Extensions.Logging. A factory built
 * around an injected ILoggerFactory hands out managers. Each manager turns a logger id into a
 * category logger from that ILoggerFactory, and a wrapper forwards the ILog level calls to that
 * ILogger. Levels are mapped on the way: Debug and Error to their same-named counterparts, Info to
 * Information, Warn to Warning and Fatal to Critical. Whether a message is emitted is decided by
 * the ILogger's own IsEnabled and filter configuration.
 */
using System;
using Microsoft.Extensions.Logging;
using MelvoRa.Cymerel.Logging;
using LogLevel = MelvoRa.Cymerel.Logging.LogLevel;

namespace MelvoRa.Util.Logging.DotNetCore
{
  /// <summary>
  /// All three creation methods return a new manager that shares the one injected ILoggerFactory,
  /// so where output goes is set on that factory.
  /// </summary>
  public class DotNetCoreLoggerFactory : ILogFactory
  {
    private readonly ILoggerFactory _loggerFactory;

    public DotNetCoreLoggerFactory(ILoggerFactory loggerFactory)
    {
      // A null factory is rejected here, so the failure shows at construction instead of at the
      // first logger request.
      _loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
    }

    public ILogManager CreateForConsoleLogging()
    {
      return new DotNetCoreLoggerManager(_loggerFactory);
    }

    public ILogManager CreateForOutputDebugLogging()
    {
      return new DotNetCoreLoggerManager(_loggerFactory);
    }

    public ILogManager CreateForRollingFileLogging(string logDirectory, string logFilename, string logExtension, int maxLogFiles, RollPoint rollPoint)
    {
      return new DotNetCoreLoggerManager(_loggerFactory);
    }
  }

  public class DotNetCoreLoggerManager : ILogManager
  {
    private readonly ILoggerFactory _loggerFactory;


    /// <summary>
    /// Internal, so only code in this assembly, such as the factory above, can create managers.
    /// </summary>
    internal DotNetCoreLoggerManager(ILoggerFactory loggerFactory)
    {
      _loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
    }


    ILog ILogManager.GetLogger(string id)
    {
      return CreateLoggerInternal(id);
    }


    ILog ILogManager.CreateLogger(string id)
    {
      return CreateLoggerInternal(id);
    }


    /// <summary>
    /// The manager holds only a reference to the injected factory, so it has nothing of its own to
    /// release here.
    /// </summary>
    void ILogManager.Terminate()
    {
    }


    /// <summary>
    /// The id becomes the ILogger category name. Each call builds a new wrapper, so GetLogger and
    /// CreateLogger return distinct instances even for the same id.
    /// </summary>
    private ILog CreateLoggerInternal(string domain)
    {
      return new DotNetCoreLoggerWrapper(_loggerFactory.CreateLogger(domain));
    }

  }

  internal sealed class DotNetCoreLoggerWrapper : ILog
  {
    private readonly ILogger _logger;
    /// <summary>
    /// Fixed at ALL because the LogLevel setter stores nothing. The IsXxxEnabled properties ask the
    /// ILogger directly instead of consulting this field.
    /// </summary>
    private readonly LogLevel _logLevel = LogLevel.ALL;


    internal DotNetCoreLoggerWrapper(ILogger logger)
    {
      _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }


    public ILogDestination Destination
    {
      set
      {
      }
    }


    public LogLevel LogLevel
    {
      get
      {
        return _logLevel;
      }
      set
      {
        // Log level configuration is done via the standard .NET Core configuration mechanism, not via the logging wrapper library.
      }
    }


    public bool IsDebugEnabled
    {
      get
      {
        return _logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Debug);
      }
    }


    public bool IsErrorEnabled
    {
      get
      {
        return _logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Error);
      }
    }


    /// <summary>
    /// Fatal has no same-named level in Microsoft.Extensions.Logging, so it is checked as Critical,
    /// matching what Fatal logs at.
    /// </summary>
    public bool IsFatalEnabled
    {
      get
      {
        return _logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Critical);
      }
    }


    public bool IsInfoEnabled
    {
      get
      {
        return _logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Information);
      }
    }


    public bool IsWarnEnabled
    {
      get
      {
        return _logger.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Warning);
      }
    }


    /// <summary>
    /// Checks IsEnabled first, so Convert.ToString runs on the message object only when the level
    /// will actually be written. The exception, which may be null, is passed alongside the text.
    /// </summary>
    private void LogSimple(Microsoft.Extensions.Logging.LogLevel level, Object message, Exception exception)
    {
      if (_logger.IsEnabled(level))
      {
        _logger.Log(level, exception, Convert.ToString(message));
      }
    }


    /// <summary>
    /// Uses the ILogger.Log extension, which treats format as a message template and binds
    /// placeholders to args by position. For example, "{0} took {1}" with args [x, 5] fills the
    /// placeholders in that order.
    /// </summary>
    private void LogFormat(Microsoft.Extensions.Logging.LogLevel level, Exception exception, String format, params Object[] args)
    {
      _logger.Log(level, exception, format, args);
    }


    #region Debug

    /// <summary>
    /// Delegates with a null exception, so both Debug overloads end in the same LogSimple path.
    /// </summary>
    public void Debug(Object message)
    {
      Debug(message, null);
    }


    public void Debug(Object message, Exception exception)
    {
      LogSimple(Microsoft.Extensions.Logging.LogLevel.Debug, message, exception);
    }


    public void DebugFormat(String format, Object arg0)
    {
      DebugFormatInternal(null, format, arg0);
    }


    public void DebugFormat(String format, Object arg0, Object arg1)
    {
      DebugFormatInternal(null, format, arg0, arg1);
    }


    public void DebugFormat(String format, Object arg0, Object arg1, Object arg2)
    {
      DebugFormatInternal(null, format, arg0, arg1, arg2);
    }


    public void DebugFormat(string format, params object[] args)
    {
      DebugFormatInternal(null, format, args);
    }


    public void DebugFormat(IFormatProvider provider, string format, params object[] args)
    {
      DebugFormatInternal(provider, format, args);
    }


    /// <summary>
    /// Fixed-arity overloads arrive here with their arguments packed into args. For example,
    /// DebugFormat("{0}-{1}", a, b) gives an args array of length 2, which reaches LogFormat with
    /// no exception.
    /// </summary>
    public void DebugFormatInternal(IFormatProvider provider, string format, params object[] args)
    {
      LogFormat(Microsoft.Extensions.Logging.LogLevel.Debug, null, format, args);
    }

    #endregion


    #region Error
    public void Error(object message)
    {
      Error(message, null);
    }


    public void Error(object message, Exception exception)
    {
      LogSimple(Microsoft.Extensions.Logging.LogLevel.Error, message, exception);
    }


    /// <summary>
    /// The null literal binds to the overload whose third parameter is Exception, because Exception
    /// is more specific than object. The call then continues through the exception-first overload.
    /// </summary>
    public void ErrorFormat(string format, object arg0)
    {
      ErrorFormat(format, arg0, null);
    }


    /// <summary>
    /// Passing the exception second selects ErrorFormat(string, Exception, params object[]), which
    /// packs arg0 into a one-element array.
    /// </summary>
    public void ErrorFormat(string format, object arg0, Exception exception)
    {
      ErrorFormat(format, exception, arg0);
    }


    /// <summary>
    /// The cast pins the call to the overload whose second parameter is Exception, so args travels
    /// on as the params array.
    /// </summary>
    public void ErrorFormat(string format, params object[] args)
    {
      ErrorFormat(format, (Exception)null, args);
    }


    public void ErrorFormat(string format, Exception exception, params object[] args)
    {
      ErrorFormatInternal(null, format, exception, args);
    }


    public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
    {
      ErrorFormatInternal(provider, format, null, args);
    }


    public void ErrorFormat(IFormatProvider provider, string format, Exception exception, params object[] args)
    {
      ErrorFormatInternal(provider, format, exception, args);
    }


    /// <summary>
    /// This is the common sink for every ErrorFormat overload and is the only Format path that
    /// forwards a caller's exception to LogFormat.
    /// </summary>
    public void ErrorFormatInternal(IFormatProvider provider, string format, Exception exception, params object[] args)
    {
      LogFormat(Microsoft.Extensions.Logging.LogLevel.Error, exception, format, args);
    }


    /// <summary>
    /// As with the single-argument form, the trailing null selects the overload that takes an
    /// Exception, not the three-object one.
    /// </summary>
    public void ErrorFormat(String format, Object arg0, Object arg1)
    {
      ErrorFormat(format, arg0, arg1, null);
    }


    public void ErrorFormat(String format, Object arg0, Object arg1, Exception exception)
    {
      ErrorFormat(format, exception, arg0, arg1);
    }


    public void ErrorFormat(String format, Object arg0, Object arg1, Object arg2)
    {
      ErrorFormat(format, arg0, arg1, arg2, null);
    }


    /// <summary>
    /// The leading null binds to the IFormatProvider overload with an Exception parameter, which
    /// then gathers the three arguments into a params array.
    /// </summary>
    public void ErrorFormat(String format, Object arg0, Object arg1, Object arg2, Exception exception)
    {
      ErrorFormat(null, format, exception, arg0, arg1, arg2);
    }
    #endregion


    #region Fatal

    public void Fatal(Object message)
    {
      Fatal(message, null);
    }


    public void Fatal(Object message, Exception exception)
    {
      // Logged at Critical, the same level IsFatalEnabled checks.
      LogSimple(Microsoft.Extensions.Logging.LogLevel.Critical, message, exception);
    }


    public void FatalFormat(String format, Object arg0)
    {
      FatalFormatInternal(null, format, arg0);
    }


    public void FatalFormat(String format, Object arg0, Object arg1)
    {
      FatalFormatInternal(null, format, arg0, arg1);
    }


    public void FatalFormat(String format, Object arg0, Object arg1, Object arg2)
    {
      FatalFormatInternal(null, format, arg0, arg1, arg2);
    }


    public void FatalFormat(string format, params object[] args)
    {
      FatalFormatInternal(null, format, args);
    }


    public void FatalFormat(IFormatProvider provider, string format, params object[] args)
    {
      FatalFormatInternal(provider, format, args);
    }


    /// <summary>
    /// Fatal formatting also maps to Critical and passes no exception.
    /// </summary>
    public void FatalFormatInternal(IFormatProvider provider, string format, params object[] args)
    {
      LogFormat(Microsoft.Extensions.Logging.LogLevel.Critical, null, format, args);
    }
    #endregion


    #region Info

    public void Info(Object message)
    {
      Info(message, null);
    }


    public void Info(Object message, Exception exception)
    {
      LogSimple(Microsoft.Extensions.Logging.LogLevel.Information, message, exception);
    }


    public void InfoFormat(String format, Object arg0)
    {
      InfoFormatInternal(null, format, arg0);
    }


    public void InfoFormat(String format, Object arg0, Object arg1)
    {
      InfoFormatInternal(null, format, arg0, arg1);
    }


    public void InfoFormat(String format, Object arg0, Object arg1, Object arg2)
    {
      InfoFormatInternal(null, format, arg0, arg1, arg2);
    }


    public void InfoFormat(string format, params object[] args)
    {
      InfoFormatInternal(null, format, args);
    }


    public void InfoFormat(IFormatProvider provider, string format, params object[] args)
    {
      InfoFormatInternal(provider, format, args);
    }


    /// <summary>
    /// Shared sink for the InfoFormat overloads, logging at Information with no exception.
    /// </summary>
    public void InfoFormatInternal(IFormatProvider provider, string format, params object[] args)
    {
      LogFormat(Microsoft.Extensions.Logging.LogLevel.Information, null, format, args);
    }
    #endregion


    #region Warn

    public void Warn(Object message)
    {
      Warn(message, null);
    }


    public void Warn(Object message, Exception exception)
    {
      LogSimple(Microsoft.Extensions.Logging.LogLevel.Warning, message, exception);
    }


    public void WarnFormat(String format, Object arg0)
    {
      WarnFormatInternal(null, format, arg0);
    }


    public void WarnFormat(String format, Object arg0, Object arg1)
    {
      WarnFormatInternal(null, format, arg0, arg1);
    }


    public void WarnFormat(String format, Object arg0, Object arg1, Object arg2)
    {
      WarnFormatInternal(null, format, arg0, arg1, arg2);
    }


    public void WarnFormat(string format, params object[] args)
    {
      WarnFormatInternal(null, format, args);
    }


    public void WarnFormat(IFormatProvider provider, string format, params object[] args)
    {
      WarnFormatInternal(provider, format, args);
    }


    /// <summary>
    /// Shared sink for the WarnFormat overloads, logging at Warning with no exception.
    /// </summary>
    public void WarnFormatInternal(IFormatProvider provider, string format, params object[] args)
    {
      LogFormat(Microsoft.Extensions.Logging.LogLevel.Warning, null, format, args);
    }
    #endregion
  }
}
