namespace MelvoRa.Msx.Directory
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Method time logger. This class implements delegates to the underlying directory.
    /// </summary>
    public static class MethodTimeLogger
    {
        /// <summary>
        ///     The method logger.
        /// </summary>
        private static Action<MethodBase, long> _log;

        /// <summary>
        /// Passes a function for time logging ot the lowest directory level.
        /// </summary>
        /// <param name="f">
        /// The function.
        /// </param>
        public static void SetLogger(Action<MethodBase, long> f)
        {
            // A later call replaces the previous logger; null turns logging off.
            _log = f;
        }

        /// <summary>
        /// Passes information on a method call.
        /// </summary>
        /// <param name="methodBase">
        /// The method Base.
        /// </param>
        /// <param name="milliseconds">
        /// The milliseconds to measure mthod execution time.
        /// </param>
        public static void Log(MethodBase methodBase, long milliseconds)
        {
            // Does nothing until a logger is set, so timing from before Startup is lost.
            _log?.Invoke(methodBase, milliseconds);
        }
    }
}
