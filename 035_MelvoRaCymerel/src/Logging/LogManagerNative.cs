using System;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// LogManager to manage <see cref="LoggerNative"/> instances.
    /// </summary>
    public class LogManagerNative : LogManagerBase, ILogManager
    {
        /// <summary>
        /// Internal, so managers are only built through LogFactoryNative.
        /// </summary>
        internal LogManagerNative(ILogDestination destination)
            : base(destination)
        {
        }

        #region ILogManager Members

        ILog ILogManager.GetLogger(string id)
        {
            return GetLogger(id);
        }

        ILog ILogManager.CreateLogger(string id)
        {
            // Checked here as well as in GetOrAddLogger so the closure below is never created for
            // an invalid id.
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(id));

            // Captures Destination at creation time; a logger that already exists keeps its own
            // destination.
            return GetOrAddLogger(id, () => new LoggerNative(id, Destination));
        }

        /// <summary>
        /// Cleanup the logging; nothing to do for native loggers.
        /// </summary>
        void ILogManager.Terminate()
        {
        }
        #endregion
    }
}
