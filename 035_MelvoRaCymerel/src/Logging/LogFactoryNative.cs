using System;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Implementation of an <see cref="ILogFactory"/> using the native logger
    /// </summary>
    public class LogFactoryNative : ILogFactory
    {
        #region ILogFactory Members
        /// <summary>
        /// Create the logmanager for the native logger and message queue as logging output to the console.
        /// </summary>
        /// <returns>An <see cref="ILogManager"/> instance.</returns>
        public ILogManager CreateForConsoleLogging()
        {
            // One destination instance is shared by every logger this manager creates.
            return new LogManagerNative(new LogOutputConsole());
        }

        /// <summary>
        /// Create the logmanager for the native logger and <c>OutputDebugString</c> as logging output.
        /// </summary>
        /// <returns>An <see cref="ILogManager"/> instance.</returns>
        public ILogManager CreateForOutputDebugLogging()
        {
            // Trace output goes to the attached trace listeners, such as a debugger's output
            // window.
            return new LogManagerNative(new LogOutputDebugTrace());
        }

        /// <summary>
        /// Create the logmanager for the native logger and rolling file output (disk based).
        /// </summary>
        /// <param name="logDirectory">Path to directory that will contain the logs. Leave empty to use the current working directory.</param>
        /// <param name="logFilename">Filename to use (default is 'log').</param>
        /// <param name="logExtension">Extension of the log file (default is 'txt').</param>
        /// <param name="maxLogFiles">Maximum number of log files to keep on disk.</param>
        /// <param name="rollPoint">How often to roll the log.</param>
        /// <returns>An <see cref="ILogManager"/> instance.</returns>
        public ILogManager CreateForRollingFileLogging(string logDirectory, string logFilename, string logExtension, int maxLogFiles, RollPoint rollPoint)
        {
            // Not implemented: calling this throws NotImplementedException, so only console or
            // debug trace output can be chosen.
            throw new NotImplementedException();
        }
        #endregion
    }
}
