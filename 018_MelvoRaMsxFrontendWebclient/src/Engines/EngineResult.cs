using System;
using System.Net.Http;
using MelvoRa.Msx.Frontend.Webclient.Commons;

namespace MelvoRa.Msx.Frontend.Webclient.Engines
{
    /// <summary>
    /// Model for ControlCenter Engines
    /// </summary>
    public class EngineResult
    {
        /// <summary>
        /// Kept private so that a result is only made through the two factory methods, and success
        /// and content always fit each other.
        /// </summary>
        private EngineResult(string content, bool success = false)
        {
            Content = content;
            // Success only means the reply could be converted to JSON; the JSON itself may still
            // describe a failing engine.
            IsSuccess = success;
        }

        /// <summary>
        /// Returns true, if a remote request succeeded, that means if content is json-valid irrespective to its content.
        /// </summary>
        public bool IsSuccess { get; }

        /// <summary>
        /// Api service request
        /// </summary>
        public string Content { get; }


        /// <summary>
        /// Creates success result
        /// </summary>
        /// <param name="content">Contains json string of the remote request resul</param>
        /// <returns>The new engine result object</returns>
        public static EngineResult CreateSuccessResult(string content) => new EngineResult(content, true);

        /// <summary>
        /// Creates error result
        /// </summary>
        /// <param name="content">Contains an error as xml string</param>
        /// <returns>The new engine result object</returns>
        public static EngineResult CreateErrorResult(string content) => new EngineResult(content);
    }

    /// <summary>
    /// Extensions methods for <see cref="EngineResult"/> model
    /// </summary>
    public static class EngineResultExtensions
    {
        /// <summary>
        /// Creates a response message for given <see cref="EngineResult"/> object
        /// </summary>
        /// <param name="engineResult">Object that contains server responsv</param>
        /// <param name="fileName">Filename for the downloaded content</param>
        /// <param name="mimeTypeResolver">Mime type resolver for attachment forwarding</param>
        /// <returns>The new <see cref="HttpResponseMessage"/> object</returns>
        public static HttpResponseMessage CreateHttpResponseMessage(this EngineResult engineResult, string fileName,
            IMimeTypeResolver mimeTypeResolver)
        {
            // A null result is refused before anything else; the content is passed on unchanged
            // whether the result is a success or an error.
            if (engineResult == null)
            {
                throw new ArgumentNullException(nameof(engineResult));
            }
            
            // The text is returned as a download named fileName, with the MIME type coming from
            // the resolver.
            return ResponseHelper.RespondTextData(engineResult.Content, fileName, mimeTypeResolver, null);
        }
    }
}
