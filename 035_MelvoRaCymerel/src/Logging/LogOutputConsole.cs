using System;

namespace MelvoRa.Cymerel.Logging
{
    /// <summary>
    /// Output logging message to <see cref="Console"/>.
    /// </summary>
    public class LogOutputConsole : ILogDestination
    {
        #region ILogDestination Members

        /// <summary>
        /// Write the logging message to the <see cref="Console"/> via <see cref="Console.WriteLine(string)"/>.
        /// </summary>
        /// <param name="message">Logging message.</param>
        public void WriteOutput(string message)
        {
            // Each message is one WriteLine; Console serializes concurrent writes, so lines from
            // different threads do not mix within a line.
            Console.WriteLine(message);
        }
        #endregion
    }
}
