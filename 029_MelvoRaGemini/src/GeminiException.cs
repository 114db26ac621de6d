using System;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Class describing an exception in the gemini context
    /// </summary>
    public class GeminiException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeminiException"/> class.
        /// </summary>
        public GeminiException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeminiException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public GeminiException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeminiException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public GeminiException(string message, Exception innerException)
            : base(message, innerException) { }

        #endregion Constructors
    }
}
