using System;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// A failure of the database storage (connection, statement, or a filter it cannot express).
    /// </summary>
    public class SellenorDBException : GeminiException
    {
        public SellenorDBException(string message)
            : base(message) { }

        public SellenorDBException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}
