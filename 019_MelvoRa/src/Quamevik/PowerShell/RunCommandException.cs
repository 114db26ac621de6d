/*
 * An exception type deriving from SystemException, with the three standard constructors: no
 * arguments, a message, and a message with an inner exception.
 */
using System;

namespace MelvoRa.Quamevik.PowerShell
{
    /// <inheritdoc />
    public class RunCommandException : SystemException
    {
        public RunCommandException()
        {
        }

        /// <inheritdoc />
        public RunCommandException(string message) : base(message)
        {
        }

        /// <inheritdoc />
        public RunCommandException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
