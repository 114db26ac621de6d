using System;
using System.Threading;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Base class for all Logger.
    /// </summary>
    public abstract class BaseLogger : ILog
    {
        /// <summary>
        /// Kept as given and upper-cased only when a line is formatted, so lookups by id elsewhere
        /// stay case-sensitive while output is not.
        /// </summary>
        private readonly string _id;

        /// <summary>
        /// Initializes a new instance of a root logger.
        /// </summary>
        /// <param name="id">Id of the logger. Allowed is [a-Z0-9.]+</param>
        protected BaseLogger(string id)
        {
            _id = id;
        }

        /// <summary>
        /// Gets or sets the threshold value for log messages.
        /// </summary>
        /// <remarks>
        /// Log messages with an equal or higher log level will
        /// be evaluated and passed to the assigned loggers
        /// while all others will be skipped (e.g. generating
        /// a log message with a lower log level).
        /// </remarks>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// Sets the log destination used to generate log output.
        /// </summary>
        public ILogDestination Destination { set { SetOutput(value); } }
        
        #region ILog Members

        /// <summary>
        /// Gets a value indicating if logging is enabled for the <see cref="LogLevel.Debug"/> level.
        /// </summary>
        public bool IsDebugEnabled { get { return LogLevel >= LogLevel.Debug; } }

        /// <summary>
        /// Gets a value indicating if logging is enabled for the <see cref="LogLevel.Error"/> level.
        /// </summary>
        public bool IsErrorEnabled { get { return LogLevel >= LogLevel.Error; } }

        /// <summary>
        /// Gets a value indicating if logging is enabled for the <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        public bool IsFatalEnabled { get { return LogLevel >= LogLevel.Fatal; } }

        /// <summary>
        /// Gets a value indicating if logging is enabled for the <see cref="LogLevel.Info"/> level.
        /// </summary>
        public bool IsInfoEnabled { get { return LogLevel >= LogLevel.Info; } }

        /// <summary>
        /// Gets a value indicating if logging is enabled for the <see cref="LogLevel.Warn"/> level.
        /// </summary>
        public bool IsWarnEnabled { get { return LogLevel >= LogLevel.Warn; } }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Debug(object message)
        {
            // The check runs before any formatting, so a disabled level never calls ToString or
            // string.Format on the arguments.
            if (IsDebugEnabled)
            {
                LogMessage(LogLevel.Debug, message);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void Debug(object message, Exception exception)
        {
            if (IsDebugEnabled)
            {
                LogMessage(LogLevel.Debug, message, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        public void DebugFormat(string format, object arg0)
        {
            if (IsDebugEnabled)
            {
                // Each overload forwards to the LogMessage with the same parameter shape, so the
                // matching _getMessage picks the right string.Format overload.
                LogMessage(LogLevel.Debug, format, arg0);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void DebugFormat(string format, params object[] args)
        {
            if (IsDebugEnabled)
            {
                // args is passed on as the array itself, so string.Format sees it as the argument
                // list and not as a single object.
                LogMessage(LogLevel.Debug, format,args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsDebugEnabled)
            {
                LogMessage(LogLevel.Debug, provider, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        public void DebugFormat(string format, object arg0, object arg1)
        {
            if (IsDebugEnabled)
            {
                LogMessage(LogLevel.Debug, format, arg0, arg1);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsDebugEnabled)
            {
                LogMessage(LogLevel.Debug, format, arg0, arg1, arg2);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Info(object message)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, message);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void Info(object message, Exception exception)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, message, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        public void InfoFormat(string format, object arg0)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, format, arg0);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void InfoFormat(string format, params object[] args)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, provider, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        public void InfoFormat(string format, object arg0, object arg1)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, format, arg0, arg1);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsInfoEnabled)
            {
                LogMessage(LogLevel.Info, format, arg0, arg1, arg2);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Warn(object message)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, message);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void Warn(object message, Exception exception)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, message, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        public void WarnFormat(string format, object arg0)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, format, arg0);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void WarnFormat(string format, params object[] args)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, provider, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        public void WarnFormat(string format, object arg0, object arg1)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, format, arg0, arg1);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsWarnEnabled)
            {
                LogMessage(LogLevel.Warn, format, arg0, arg1, arg2);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Error(object message)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, message);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void Error(object message, Exception exception)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, message, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        public void ErrorFormat(string format, object arg0)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void ErrorFormat(string format, object arg0, Exception exception)
        {
            // With an Exception as third argument, overload resolution picks this overload over
            // the params one, so the exception is appended after a colon and never used as {1}.
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void ErrorFormat(string format, params object[] args)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void ErrorFormat(string format, Exception exception, params object[] args)
        {
            // The exception comes before args here, because a params array must be the last
            // parameter.
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, exception, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, provider, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void ErrorFormat(IFormatProvider provider, string format, Exception exception, params object[] args)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, provider, format, exception, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        public void ErrorFormat(string format, object arg0, object arg1)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0, arg1);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void ErrorFormat(string format, object arg0, object arg1, Exception exception)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0, arg1, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0, arg1, arg2);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void ErrorFormat(string format, object arg0, object arg1, object arg2, Exception exception)
        {
            if (IsErrorEnabled)
            {
                LogMessage(LogLevel.Error, format, arg0, arg1, arg2, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public void Fatal(object message)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, message);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="exception">An exception to add to the log message.</param>
        public void Fatal(object message, Exception exception)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, message, exception);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">Formatted argument to add to the log message.</param>
        public void FatalFormat(string format, object arg0)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, format, arg0);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void FatalFormat(string format, params object[] args)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">Format of the message.</param>
        /// <param name="args">Formatted argument to add to the log message.</param>
        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, provider, format, args);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        public void FatalFormat(string format, object arg0, object arg1)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, format, arg0, arg1);
            }
        }

        /// <summary>
        /// Logs a message with <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="format">Format of the message.</param>
        /// <param name="arg0">First argument to format.</param>
        /// <param name="arg1">Second argument to format.</param>
        /// <param name="arg2">Third argument to format.</param>
        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            if (IsFatalEnabled)
            {
                LogMessage(LogLevel.Fatal, format, arg0, arg1, arg2);
            }
        }
        #endregion
        #region Internal Helper Methods
        /// <summary>
        /// Each abstract overload mirrors one _getMessage overload; derived loggers only decide
        /// where the finished line goes.
        /// </summary>
        protected abstract void LogMessage(LogLevel level, object message);

        protected abstract void LogMessage(LogLevel level, object message, Exception exception);

        protected abstract void LogMessage(LogLevel level, string format, object arg0);

        protected abstract void LogMessage(LogLevel level, string format, object arg0, Exception exception);

        protected abstract void LogMessage(LogLevel level, string format, params object[] args);

        protected abstract void LogMessage(LogLevel level, string format, Exception exception, params object[] args);

        protected abstract void LogMessage(LogLevel level, IFormatProvider provider, string format, params object[] args);
        
        protected abstract void LogMessage(LogLevel level, IFormatProvider provider, string format, Exception exception, params object[] args);

        protected abstract void LogMessage(LogLevel level, string format, object arg0, object arg1);

        protected abstract void LogMessage(LogLevel level, string format, object arg0, object arg1, Exception exception);

        protected abstract void LogMessage(LogLevel level, string format, object arg0, object arg1, object arg2);
        
        protected abstract void LogMessage(LogLevel level, string format, object arg0, object arg1, object arg2, Exception exception);

        /// <summary>
        /// message is passed to string.Format as in the other overloads, so a null message
        /// gives an empty text.
        /// </summary>
        protected string _getMessage(LogLevel level, object message)
        {
            return _getMessageInternal(level, string.Format("{0}", message));
        }

        /// <summary>
        /// The exception is formatted with its own ToString, so type, text and stack trace all
        /// follow the colon, e.g. "Save failed: System.IO.IOException: ...".
        /// </summary>
        protected string _getMessage(LogLevel level, object message, Exception exception)
        {
            return _getMessageInternal(level, string.Format("{0}: {1}", message, exception));
        }

        protected string _getMessage(LogLevel level, string format, object arg0)
        {
            return _getMessageInternal(level, string.Format(format, arg0));
        }

        protected string _getMessage(LogLevel level, string format, object arg0, Exception exception)
        {
            // The caller's format is expanded first and the result is then combined with the
            // exception, so braces in the exception text are never read as placeholders.
            return _getMessageInternal(level, string.Format("{0}: {1}", string.Format(format, arg0), exception));
        }

        protected string _getMessage(LogLevel level, string format, params object[] args)
        {
            return _getMessageInternal(level, string.Format(format, args));
        }

        protected string _getMessage(LogLevel level, string format, Exception exception, params object[] args)
        {
            return _getMessageInternal(level, string.Format("{0}: {1}", string.Format(format, args), exception));
        }

        protected string _getMessage(LogLevel level, IFormatProvider provider, string format, params object[] args)
        {
            // Only this path and its exception variant use the caller's provider; all other
            // overloads format with the current culture.
            return _getMessageInternal(level, string.Format(provider, format, args));
        }

        protected string _getMessage(LogLevel level, IFormatProvider provider, string format, Exception exception, params object[] args)
        {
            return _getMessageInternal(level, string.Format("{0}: {1}", string.Format(provider, format, args), exception));
        }

        protected string _getMessage(LogLevel level, string format, object arg0, object arg1)
        {
            return _getMessageInternal(level, string.Format(format, arg0, arg1));
        }

        protected string _getMessage(LogLevel level, string format, object arg0, object arg1, Exception exception)
        {
            return _getMessageInternal(level, string.Format("{0}: {1}", string.Format(format, arg0, arg1), exception));
        }

        protected string _getMessage(LogLevel level, string format, object arg0, object arg1, object arg2)
        {
            return _getMessageInternal(level, string.Format(format, arg0, arg1, arg2));
        }

        protected string _getMessage(LogLevel level, string format, object arg0, object arg1, object arg2, Exception exception)
        {
            return _getMessageInternal(level, string.Format("{0}: {1}", string.Format(format, arg0, arg1, arg2), exception));
        }

        /// <summary>
        /// Builds the line "&lt;local time with ms&gt; [thread:ID:LEVEL] text"; {3,-5} left-aligns
        /// the level in five characters, e.g. "[12:CSB:INFO ] started".
        /// </summary>
        protected string _getMessageInternal(LogLevel level, string message)
        {
            // DateTime.Now is local time, so lines written across a daylight-saving change can go
            // backwards.
            return string.Format("{0} [{1}:{2}:{3,-5}] {4}",
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), 
                                Thread.CurrentThread.ManagedThreadId, 
                                _id.ToUpper(), 
                                level.ToString().ToUpper(), 
                                message);
        }

        /// <summary>
        /// Set destination to write logging output of this logger.
        /// </summary>
        protected abstract void SetOutput(ILogDestination output);
        #endregion
    }
}
