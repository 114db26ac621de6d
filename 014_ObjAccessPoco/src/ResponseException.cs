namespace ObjAccess.Poco
{
	using System;
	using System.Net;

	/// <summary>
	///     An exception thrown for an http response with a non-success status code.
	/// </summary>
	public sealed class ResponseException : Exception
	{
		public ResponseException(HttpStatusCode statusCode, string reasonPhrase = null)
		{
			StatusCode = statusCode;
			ReasonPhrase = reasonPhrase;
		}

		public HttpStatusCode StatusCode { get; private set; }

		public string ReasonPhrase { get; private set; }
	}
}
