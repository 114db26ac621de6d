using System.Diagnostics;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Output logging message to <see cref="Trace"/>.
    /// </summary>
    public class LogOutputDebugTrace : ILogDestination
    {
        #region ILogDestination Members

        /// <summary>
        /// Write the logging message to the debug output via <see cref="Trace.WriteLine(string)"/>.
        /// </summary>
        /// <param name="message">Logging message.</param>
        public void WriteOutput(string message)
        {
            // Trace.WriteLine sends the line to every registered listener.
            Trace.WriteLine(message);
        }
        #endregion
    }
}
