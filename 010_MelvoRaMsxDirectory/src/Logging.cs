namespace MelvoRa.Msx.Directory
{
    using MelvoRa.Cymerel.Logging;

    /// <summary>
    /// Logging.
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILog Log;

        /// <summary>
        /// Initializes static members of the <see cref="Logging"/> class.
        /// </summary>
        static Logging()
        {
            // Runs once before the first log call; the level is set on the shared Directory log,
            // so it also affects other users of that log.
            Log = MelvoRa.Cymerel.Logging.Log.Directory;
            // The threshold is Info, so Debug calls are expected to produce no output at this
            // level.
            Log.LogLevel = LogLevel.Info;
        }

        /// <summary>
        /// Delivers a debug information.
        /// </summary>
        /// <param name="domain">
        /// Domain of the info
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public static void Debug(string domain, string message)
        {
            // Messages are prefixed as "[domain] message", the same format as exception messages.
            Log.Debug("[" + domain + "] " + message);
        }

        /// <summary>
        /// Delivers a debug information.
        /// </summary>
        /// <param name="domain">
        /// Domain of the info
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public static void Info(string domain, string message)
        {
            Log.Info("[" + domain + "] " + message);
        }

        /// <summary>
        /// Delivers a debug information.
        /// </summary>
        /// <param name="domain">
        /// Domain of the info
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public static void Warn(string domain, string message)
        {
            Log.Warn("[" + domain + "] " + message);
        }

        /// <summary>
        /// Delivers a debug information.
        /// </summary>
        /// <param name="domain">
        /// Domain of the info
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public static void Error(string domain, string message)
        {
            Log.Error("[" + domain + "] " + message);
        }

        /// <summary>
        /// Delivers a debug information.
        /// </summary>
        /// <param name="domain">
        /// Domain of the info
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public static void Fatal(string domain, string message)
        {
            Log.Fatal("[" + domain + "] " + message);
        }
    }
}
