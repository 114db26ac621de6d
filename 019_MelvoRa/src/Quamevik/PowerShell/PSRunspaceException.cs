/*
 * Declares a serializable exception type that adds no data or behaviour to Exception, only the
 * standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace MelvoRa.Quamevik.PowerShell
{
    [Serializable]
    public class PSRunspaceException : Exception
    {
        public PSRunspaceException() { }
        public PSRunspaceException(string message) : base(message) { }
        public PSRunspaceException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception during deserialization, so it can cross serialization boundaries.
        /// </summary>
        protected PSRunspaceException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
