using System;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Base LogManager that implements the basic functionality to
    /// be used from implementing LogManger.
    /// </summary>
    /// <remarks>
    /// This empty constructor will write to debug output.
    /// You should configure this later on.
    /// </remarks>
    public abstract class LogManagerBase
    {
        /// <summary>
        /// Protect registration of loggers.
        /// </summary>
        protected readonly object LoggersLock = new object();

        /// <summary>
        /// Contains all loggers managed by this manager.
        /// </summary>
        protected IDictionary<string, ILog> Loggers { get; }

        /// <summary>
        /// Destination that defines the output of loggers.
        /// </summary>
        protected ILogDestination Destination { get; private set; }

        /// <summary>
        /// Initialize LogManager.
        /// </summary>
        protected LogManagerBase()
            : this(new LogOutputDebugTrace())
        {
        }

        /// <summary>
        /// Initialize LogManager.
        /// </summary>
        /// <param name="destination">Destination to write logging output.</param>
        protected LogManagerBase(ILogDestination destination)
        {
            // Uses the default ordinal, case-sensitive key comparer, so "CSB" and "csb" are
            // different loggers.
            Loggers = new Dictionary<string, ILog>();
            Destination = destination;
        }

        /// <summary>
        /// Get a logger instance or add a new one if it does not exist.
        /// </summary>
        /// <remarks>
        /// Since the constructor of the logger has to be called by the concrete derived class
        /// where the constructor is provided by the concrete logger, we need to pass in a lambda
        /// that will create the logger.
        /// </remarks>
        /// <param name="id">Id of the logger. Can only consist of [a-Z0-9.]</param>
        /// <param name="addLogger">A function to create the logger.</param>
        /// <returns>Either the logger that was register previously of the one newly created.</returns>
        protected ILog GetOrAddLogger(string id, Func<ILog> addLogger)
        {
            // Id validation happens before locking, so a bad id never blocks other callers.
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));

            if (addLogger == null)
                throw new ArgumentNullException(nameof(addLogger));

            lock (LoggersLock)
            {
                // Lookup and insertion share one lock, so concurrent callers for the same id all
                // get the same instance.
                if (Loggers.TryGetValue(id, out var existingLogger))
                {
                    return existingLogger;
                }

                // The factory runs while the lock is held; it must not call back into this manager
                // or it blocks other registrations until it returns.
                var newLogger = addLogger();

                Loggers.Add(id, newLogger);

                return newLogger;
            }
        }

        /// <summary>
        /// Get the logger instance associated with the specified id.
        /// </summary>
        /// <param name="id">Id of the logger. Can only consist of [a-Z0-9.]</param>
        /// <returns>A registered logger</returns>
        /// <exception cref="ArgumentException">if no logger was registered with the <paramref name="id"/></exception>
        protected ILog GetLogger(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));

            lock (LoggersLock)
            {
                // Only the lookup is locked; the exception is thrown after the lock is released.
                if (Loggers.TryGetValue(id, out var logger))
                {
                    return logger;
                }
            }
            throw new ArgumentException("No Logger for ID '" + id + "' found");
        }

        /// <summary>
        /// Add a logger instance to the internally store loggers.
        /// </summary>
        protected void AddLogger(ILog logger, string id)
        {
            // Dictionary.Add throws ArgumentException when the id is already registered; use
            // GetOrAddLogger to tolerate existing ids.
            lock (LoggersLock)
            {
                Loggers.Add(id, logger);
            }
        }
    }
}
