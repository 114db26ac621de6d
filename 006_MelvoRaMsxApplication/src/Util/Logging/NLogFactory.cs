/*
 * Builds ILogManager objects for console, trace or rolling-file output. Each one wraps a single
 * NLog target in its own private NLog LogFactory. A manager creates LoggerNative loggers that
 * format the line themselves. Each line then goes to an NLogDestination, which writes it at Info
 * level to one NLog logger named "Log"; the target's layout passes the message on unchanged. For
 * files, the RollPoint is mapped onto an NLog archive period. Terminate shuts down only that
 * manager's own factory, so managers from separate calls never share a target.
 */
using System.IO;
using MelvoRa.Cymerel.Logging;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace MelvoRa.Util.Logging
{
    /// <summary>
    /// Log implementation read from the logging section: 0 = NLog, 1 = native.
    /// </summary>
    public enum LogImplementation
    {
        NLog,
        Native
    }

    /// <summary>
    /// <see cref="ILogFactory"/> whose loggers format like the native ones and write through an
    /// NLog target (console, trace or rolling files).
    /// </summary>
    public class NLogFactory : ILogFactory
    {
        public ILogManager CreateForConsoleLogging()
        {
            return new NLogManager(new ConsoleTarget());
        }

        public ILogManager CreateForOutputDebugLogging()
        {
            return new NLogManager(new TraceTarget());
        }

        public ILogManager CreateForRollingFileLogging(string logDirectory, string logFilename, string logExtension, int maxLogFiles, RollPoint rollPoint)
        {
            // Daily archiving is the fallback, kept by any RollPoint that no case below matches.
            FileArchivePeriod period = FileArchivePeriod.Day;
            switch (rollPoint)
            {
                case RollPoint.HourlyAfter:
                case RollPoint.HourlyBefore:
                case RollPoint.HourlySplit:
                    period = FileArchivePeriod.Hour;
                    break;
                case RollPoint.Monthly:
                    period = FileArchivePeriod.Month;
                    break;
                case RollPoint.Yearly:
                    period = FileArchivePeriod.Year;
                    break;
            }
            // A null directory becomes empty, so the path is just the file name. For example
            // "logs", "app", "txt" gives logs\app.txt on Windows. Archives are named by date, and
            // at most maxLogFiles of them are kept.
            return new NLogManager(new FileTarget
            {
                FileName = Path.Combine(logDirectory ?? string.Empty, string.Format("{0}.{1}", logFilename, logExtension)),
                ArchiveEvery = period,
                ArchiveNumbering = ArchiveNumberingMode.Date,
                MaxArchiveFiles = maxLogFiles
            });
        }

        private class NLogManager : LogManagerBase, ILogManager
        {
            private readonly LogFactory _factory;

            public NLogManager(TargetWithLayout target) : this(CreateFactory(target))
            {
            }

            /// <summary>
            /// Every logger of this manager writes through the one NLog logger "Log"; the id passed
            /// to GetLogger or CreateLogger never reaches NLog.
            /// </summary>
            private NLogManager(LogFactory factory) : base(new NLogDestination(factory.GetLogger("Log")))
            {
                _factory = factory;
            }

            private static LogFactory CreateFactory(TargetWithLayout target)
            {
                // The native logger already formats the line, so NLog writes it as it is.
                target.Layout = "${message}";
                var config = new LoggingConfiguration();
                config.AddRuleForAllLevels(target);
                return new LogFactory { Configuration = config };
            }

            ILog ILogManager.GetLogger(string id)
            {
                return GetLogger(id);
            }

            ILog ILogManager.CreateLogger(string id)
            {
                return GetOrAddLogger(id, () => new LoggerNative(id, Destination));
            }

            void ILogManager.Terminate()
            {
                _factory.Shutdown();
            }
        }

        private class NLogDestination : ILogDestination
        {
            private readonly NLog.Logger _logger;

            public NLogDestination(NLog.Logger logger)
            {
                _logger = logger;
            }

            public void WriteOutput(string message)
            {
                // Every line goes out at Info, whatever its original level; the all-levels rule
                // set in CreateFactory lets it through.
                _logger.Info(message);
            }
        }
    }
}
