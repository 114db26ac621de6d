/*
 * Turns each log call into one text line and hands it to the current destination. BaseLogger's
 * public methods check the level threshold first and then call one of the LogMessage overrides
 * here. Each override builds the line with the matching base _getMessage overload and passes it to
 * _printMessage. The destination comes from the constructor and can be replaced later through the
 * base Destination setter, which calls SetOutput.
 */
using System;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Logger that writes formatted messages to an <see cref="ILogDestination"/>.
    /// </summary>
    public class LoggerNative : BaseLogger
    {
        /// <summary>
        /// Initializes a new instance of a root logger.
        /// </summary>
        /// <param name="id">Id of the logger. Allowed is [a-Z0-9.]+</param>
        /// <param name="output">An existing log destination.</param>
        public LoggerNative(string id, ILogDestination output) : 
            base(id)
        {
            // A null destination is accepted here; _printMessage then skips the write.
            _destination = output;
        }

        #region Internal Helper methods
        private void _printMessage(string message)
        {
            // Without a destination, the formatted text is discarded instead of throwing.
            // Formatting has already run by this point, so a bad format string still throws.
            _destination?.WriteOutput(message);
        }

        protected override void SetOutput(ILogDestination output)
        {
            // Reached through the base Destination setter; the new destination applies from the
            // next message on.
            _destination = output;
        }
        #endregion

        /// <summary>
        /// BaseLogger calls this only after its Is...Enabled check, so the threshold is not tested
        /// again here.
        /// </summary>
        protected override void LogMessage(LogLevel level, object message)
        {
            _printMessage(_getMessage(level, message));
        }

        /// <summary>
        /// The exception overloads join the text as "message: exception", using the exception's
        /// ToString output.
        /// </summary>
        protected override void LogMessage(LogLevel level, object message, Exception exception)
        {
            _printMessage(_getMessage(level, message, exception));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0)
        {
            _printMessage(_getMessage(level, format, arg0));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0, Exception exception)
        {
            _printMessage(_getMessage(level, format, arg0, exception));
        }

        protected override void LogMessage(LogLevel level, string format, params object[] args)
        {
            _printMessage(_getMessage(level, format, args));
        }

        protected override void LogMessage(LogLevel level, string format, Exception exception, params object[] args)
        {
            _printMessage(_getMessage(level, format, exception, args));
        }

        protected override void LogMessage(LogLevel level, IFormatProvider provider, string format, params object[] args)
        {
            _printMessage(_getMessage(level, provider, format, args));
        }

        protected override void LogMessage(LogLevel level, IFormatProvider provider, string format, Exception exception, params object[] args)
        {
            _printMessage(_getMessage(level, provider, format, exception, args));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0, object arg1)
        {
            _printMessage(_getMessage(level, format, arg0, arg1));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0, object arg1, Exception exception)
        {
            _printMessage(_getMessage(level, format, arg0, arg1, exception));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0, object arg1, object arg2)
        {
            _printMessage(_getMessage(level, format, arg0, arg1, arg2));
        }

        protected override void LogMessage(LogLevel level, string format, object arg0, object arg1, object arg2, Exception exception)
        {
            // A Warn message from logger id "csb" comes out as "<timestamp> [<thread id>:CSB:WARN
            // ] text", with the level padded to five characters.
            _printMessage(_getMessage(level, format, arg0, arg1, arg2, exception));
        }

        /// <summary>
        /// The log destination used to generate log output.
        /// </summary>
        private ILogDestination _destination;
    }
}
