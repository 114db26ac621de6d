/*
 * Builds an HTTP response whose body is a byte array or stream, with content type and content
 * disposition headers set. The shorter constructors chain into the full one. Byte arrays are
 * wrapped in a MemoryStream, and the status defaults to 200 OK when none is given.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Contracts
{
    public class StreamResponse : HttpResponseMessage
    {
        public StreamResponse(byte[] data,
            ContentDisposition contentDisposition = ContentDisposition.Attachment,
            string contentType = null) : this(new MemoryStream(data), contentDisposition, contentType)
        {
        }

        public StreamResponse(HttpStatusCode status, byte[] data,
            ContentDisposition contentDisposition = ContentDisposition.Attachment,
            string contentType = null) : this(status, new MemoryStream(data), contentDisposition, contentType)
        {
        }

        public StreamResponse(Stream data,
            ContentDisposition contentDisposition = ContentDisposition.Attachment,
            string contentType = null) : this(HttpStatusCode.OK, data, contentDisposition, contentType)
        {
        }

        public StreamResponse(HttpStatusCode status, Stream data,
            ContentDisposition contentDisposition = ContentDisposition.Attachment,
            string contentType = null) : base(status)
        {
            Content = new StreamContent(data);
            // A null, empty or whitespace-only content type falls back to
            // application/octet-stream.
            Content.Headers.ContentType = string.IsNullOrWhiteSpace(contentType)
                ? new MediaTypeHeaderValue("application/octet-stream")
                : new MediaTypeHeaderValue(contentType);
            // Only Inline maps to "inline"; every other ContentDisposition value yields
            // "attachment".
            Content.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse(
                contentDisposition == ContentDisposition.Inline ? "inline" : "attachment");
        }
    }
}
