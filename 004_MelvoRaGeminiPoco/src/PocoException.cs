/*
 * Exception that pairs its message with an HTTP status code, so callers can branch on the status.
 */
using System;
using System.Net;

namespace MelvoRa.Gemini.Poco
{
    public class PocoException : Exception
    {
        public PocoException(HttpStatusCode code, string message) : base(message)
        {
            StatusCode = code;
        }

        /// <summary>
        /// Keeps the underlying failure reachable through InnerException.
        /// </summary>
        public PocoException(HttpStatusCode code, string message, Exception innerException) : base(message,
            innerException)
        {
            StatusCode = code;
        }

        public HttpStatusCode StatusCode { get; set; }
    }
}
