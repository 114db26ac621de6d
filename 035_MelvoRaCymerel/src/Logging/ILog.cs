/*
 * Declares the logging contracts. A factory builds a log manager for console, debug output or
 * rolling files, and the manager hands out loggers by id. Each logger has a level threshold, a
 * settable destination, and plain, exception and format-string overloads for each of the five
 * levels from Fatal to Debug.
 */
using System;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Threshold of a logger; a level is logged while the threshold is equal or higher.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Underlying values run from Off (0) to ALL (6) in this order, each more verbose than the
        /// one before; with a threshold of Warn (3), Error (2) is logged and Info (4) is not.
        /// </summary>
        Off,
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        ALL
    }

    /// <summary>
    /// Passed to ILogFactory.CreateForRollingFileLogging along with the directory, file name,
    /// extension and maxLogFiles.
    /// </summary>
    public enum RollPoint
    {
        HourlyAfter,
        HourlyBefore,
        HourlySplit,
        Daily,
        Monthly,
        Yearly
    }

    public interface ILogDestination
    {
        void WriteOutput(string message);
    }

    public interface ILogManager
    {
        ILog GetLogger(string id);
        ILog CreateLogger(string id);
        void Terminate();
    }

    public interface ILogFactory
    {
        ILogManager CreateForConsoleLogging();
        ILogManager CreateForOutputDebugLogging();
        ILogManager CreateForRollingFileLogging(string logDirectory, string logFilename, string logExtension, int maxLogFiles, RollPoint rollPoint);
    }

    public interface ILog
    {
        /// <summary>
        /// The threshold can be read and changed at run time; Destination is write-only, so the
        /// current destination cannot be read back through this interface.
        /// </summary>
        LogLevel LogLevel { get; set; }
        ILogDestination Destination { set; }
        bool IsDebugEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        /// <summary>
        /// Each level from Debug to Fatal repeats the same overload set: a message object, a
        /// message with an exception, and format strings with one, two, three or an array of
        /// arguments, optionally with an IFormatProvider.
        /// </summary>
        void Debug(object message);
        void Debug(object message, Exception exception);
        void DebugFormat(string format, object arg0);
        void DebugFormat(string format, params object[] args);
        void DebugFormat(IFormatProvider provider, string format, params object[] args);
        void DebugFormat(string format, object arg0, object arg1);
        void DebugFormat(string format, object arg0, object arg1, object arg2);
        void Info(object message);
        void Info(object message, Exception exception);
        void InfoFormat(string format, object arg0);
        void InfoFormat(string format, params object[] args);
        void InfoFormat(IFormatProvider provider, string format, params object[] args);
        void InfoFormat(string format, object arg0, object arg1);
        void InfoFormat(string format, object arg0, object arg1, object arg2);
        void Warn(object message);
        void Warn(object message, Exception exception);
        void WarnFormat(string format, object arg0);
        void WarnFormat(string format, params object[] args);
        void WarnFormat(IFormatProvider provider, string format, params object[] args);
        void WarnFormat(string format, object arg0, object arg1);
        void WarnFormat(string format, object arg0, object arg1, object arg2);
        /// <summary>
        /// Error alone adds overloads that pair format arguments with an exception; in the params
        /// forms the exception comes before the argument array, and in the fixed forms after the
        /// last argument.
        /// </summary>
        void Error(object message);
        void Error(object message, Exception exception);
        void ErrorFormat(string format, object arg0);
        void ErrorFormat(string format, object arg0, Exception exception);
        void ErrorFormat(string format, params object[] args);
        void ErrorFormat(string format, Exception exception, params object[] args);
        void ErrorFormat(IFormatProvider provider, string format, params object[] args);
        void ErrorFormat(IFormatProvider provider, string format, Exception exception, params object[] args);
        void ErrorFormat(string format, object arg0, object arg1);
        void ErrorFormat(string format, object arg0, object arg1, Exception exception);
        void ErrorFormat(string format, object arg0, object arg1, object arg2);
        void ErrorFormat(string format, object arg0, object arg1, object arg2, Exception exception);
        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void FatalFormat(string format, object arg0);
        void FatalFormat(string format, params object[] args);
        void FatalFormat(IFormatProvider provider, string format, params object[] args);
        void FatalFormat(string format, object arg0, object arg1);
        void FatalFormat(string format, object arg0, object arg1, object arg2);
    }
}
