/*
 * Carries an HTTP status and an optional reason phrase for a failed request; the exception message
 * itself stays the default.
 */
using System;
using System.Net;

namespace TC.Poco
{
    public sealed class ResponseException : Exception
    {
        public HttpStatusCode StatusCode { get; } = HttpStatusCode.InternalServerError;

        public ResponseException(HttpStatusCode statusCode, string reasonPhrase = null)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
        }

        public string ReasonPhrase { get; }
    }
}
