using System;
using System.Linq;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// The proxy to acquire, configure and terminate logger.
    /// </summary>
    public sealed class Log
    {
        /// <summary>
        /// Bounded context of the logger.
        /// </summary>
        public enum Domain
        {
            /// <summary>
            /// Default for everything not related to one of the support bounded context below.
            /// </summary>
            CSB,
            /// <summary>
            /// Related to communication to the directory of Sametime.
            /// </summary>
            Directory,
            /// <summary>
            /// Plugin that listens to message queues in Sametime.
            /// </summary>
            TransportAgent,
            /// <summary>
            /// Notifier that receives HTTP post requests.
            /// </summary>
            Webservices,
            /// <summary>
            /// Administration tool.
            /// </summary>
            SBEUI,
            /// <summary>
            /// Related to EWS client code.
            /// </summary>
            Ews,
            /// <summary>
            /// Related to the domino powershell library.
            /// </summary>
            PowerShell,
            /// <summary>
            /// Related the the database scanner.
            /// </summary>
            DatabaseScan,
            /// <summary>
            /// Related the service.
            /// </summary>
            DataCollectorService,
            /// <summary>
            /// Related the data provider.
            /// </summary>
            LiveDataProvider,
            /// <summary>
            /// Related to ldif generation.
            /// </summary>
            LdifGenerator,
            /// <summary>
            /// Related to visual studio project files.
            /// </summary>
            VCProj2Mak
        }
        /// <summary>
        /// Guards Initialize only; loggers are read through LogManager without taking this lock.
        /// </summary>
        private static readonly object InitializeLock;

        static Log()
        {
            InitializeLock = new object();

            // Runs before any logger is used, so every domain already has a console logger even if
            // Initialize is never called by the application.
            Initialize(new LogFactoryNative().CreateForConsoleLogging());
        }

        /// <summary>
        /// Logger for everything not related to one of the support bounded context below.
        /// </summary>
        public static ILog CSB => _getLogger(Domain.CSB);

        public static ILog CYMEREL => CSB;

        /// <summary>
        /// Logger for the Notifier that receives HTTP post requests.
        /// </summary>
        public static ILog Webservices => _getLogger(Domain.Webservices);

        /// <summary>
        /// Logger related to communication to the directory of Sametime.
        /// </summary>
        public static ILog Directory => _getLogger(Domain.Directory);

        /// <summary>
        /// Logger for plugin that listens to message queues in Sametime.
        /// </summary>
        public static ILog TransportAgent => _getLogger(Domain.TransportAgent);

        /// <summary>
        /// Logger of the administration tool.
        /// </summary>
        public static ILog SBEUI => _getLogger(Domain.SBEUI);

        /// <summary>
        /// Logger related to the conversion of toolset project files to make files.
        /// </summary>
        public static ILog VCProj2Mak => _getLogger(Domain.VCProj2Mak);

        /// <summary>
        /// Logger of things related to EWS client code.
        /// </summary>
        public static ILog Ews => _getLogger(Domain.Ews);

        /// <summary>
        /// Logger with messages coming from the <see cref="MelvoRa.Csb.NPowershell" />
        /// </summary>
        public static ILog PowerShell => _getLogger(Domain.PowerShell);

        /// <summary>
        /// Logger of things related to the database scanner.
        /// </summary>
        public static ILog DatabaseScan => _getLogger(Domain.DatabaseScan);

        /// <summary>
        /// Logger of things related the service.
        /// </summary>
        public static ILog DataCollectorService => _getLogger(Domain.DataCollectorService);

        /// <summary>
        /// Logger of things related the data provider.
        /// </summary>
        public static ILog LiveDataProvider => _getLogger(Domain.LiveDataProvider);

        /// <summary>
        /// Logger of things related to ldif generation.
        /// </summary>
        public static ILog LdifGenerator => _getLogger(Domain.LdifGenerator);

#pragma warning disable CS1571,CS1573
        /// <summary>
        /// Gets the one and only logmanager instance of this AppDomain.
        /// </summary>
        public static ILogManager LogManager { get; private set; }
        #pragma warning restore CS1571,CS1573

        /// <summary>
        /// Initialize the logging environment.
        /// </summary>
        /// <param name="logManager">The <see cref="ILogManager"/> responsible for this AppDomain.</param>
        public static void Initialize(ILogManager logManager)
        {
            // Replacing the manager and registering every domain happen as one step, so another
            // Initialize cannot interleave half-created managers.
            lock (InitializeLock)
            {
                // Any ILog reference taken before this call stays bound to the old manager and its
                // destination; thresholds set there are not carried over.
                LogManager = logManager;

                // A logger is created for every Domain value, so the GetLogger call in _getLogger
                // never fails for a known domain.
                foreach (var domain in (Domain[])Enum.GetValues(typeof(Domain)))
                {
                    LogManager.CreateLogger(domain.ToString());
                }
            }
        }

        /// <summary>
        /// Turns the logging of all domains on with specific threshold.
        /// </summary>
        /// <remarks>
        /// They will log their messages with the specified threshold.
        /// </remarks>
        /// <param name="threshold">Log level that defines what messages will be logged and not be logged.</param>
        public static void EnableLogging(LogLevel threshold)
        {
            foreach (var domain in (Domain[])Enum.GetValues(typeof(Domain)))
            {
                // Affects only the loggers of the current manager; loggers created by a later
                // Initialize start from their default threshold again.
                _getLogger(domain).LogLevel = threshold;
            }
        }

        /// <summary>
        /// Shortcut to make all loggers use <see cref="LogLevel.Off"/>.
        /// </summary>
        public static void DisableLogging()
        {
            EnableLogging(LogLevel.Off);
        }

        /// <summary>
        /// Clean up the logging.
        /// </summary>
        /// <remarks>should be called before exiting the AppDomain/process.</remarks>
        public static void Terminate()
        {
            // Throws NullReferenceException only if LogManager was set to null through Initialize.
            LogManager.Terminate();
        }

        private static ILog _getLogger(Domain logDomain)
        {
            // The enum name is the logger id, e.g. Domain.Ews is looked up as "Ews"; renaming a
            // member changes its logger id.
            return LogManager.GetLogger(logDomain.ToString());
        }
    }
}
