/*
 * Builds HTTP responses of four kinds. Binary or text payloads get a MIME type resolved from a
 * file name. A JSON body is sent with a chosen status code. A 303 redirect points under the
 * api/tellavel/ path. A separate method also builds a mailto link for requesting a health-check
 * license, filled from INI-formatted license data.
 */
using System.Net;
using System.Net.Http;
using MelvoRa.Cymerel.INI;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Text;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Contracts;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class ResponseHelper
    {
        public static HttpResponseMessage RespondBinaryData(byte[] data, string filename, IMimeTypeResolver mimeTypeResolver, ContentDisposition contentDisposition = ContentDisposition.Inline)
        {
            // The resolver is required; the file name serves only to choose the MIME type.
            if (mimeTypeResolver == null)
                throw new System.ArgumentNullException(nameof(mimeTypeResolver));

            var mimeType = mimeTypeResolver.Resolve(filename);
            
            return new StreamResponse(data, contentDisposition, mimeType);

        }

        /// <summary>
        /// Text is encoded with the given encoding, or UTF-8 when none is given, and is always sent
        /// inline.
        /// </summary>
        public static HttpResponseMessage RespondTextData(string data, string filename, IMimeTypeResolver mimeTypeResolver, Encoding encoding = null)
        {
            if (mimeTypeResolver == null)
                throw new System.ArgumentNullException(nameof(mimeTypeResolver));

            encoding = encoding ?? Encoding.UTF8;
            var mimeType = mimeTypeResolver.Resolve(filename);
            
            return new StreamResponse(encoding.GetBytes(data), ContentDisposition.Inline, mimeType);
        }

        public static HttpResponseMessage RespondJsonObject(HttpStatusCode code, ResponseJson json)
        {
            var enc = Encoding.UTF8;
            var strOut = JsonConvert.SerializeObject(json, Formatting.Indented);
            // The JSON is indented and sent as UTF-8 bytes with the application/json type.
            return new StreamResponse(code, enc.GetBytes(strOut), ContentDisposition.Inline, "application/json");
        }

        public static HttpResponseMessage RedirectInternal(string baseUri, string relativeUrl,
            string content = null, string contentType = null, Encoding enc = null)
        {
            return Redirect(baseUri, relativeUrl, content, contentType, enc);
        }

        private static HttpResponseMessage Redirect(string baseUri, string relativeUrl,
            string content, string contentType, Encoding enc)
        {
            var outMessage = new HttpResponseMessage(System.Net.HttpStatusCode.SeeOther); // is http 303 "See other"
            // Content is attached only when it is not blank, with UTF-8 and text/plain as
            // defaults.
            if (!string.IsNullOrWhiteSpace(content))
            {
                outMessage.Content = new StringContent(content, enc ?? Encoding.UTF8, contentType ?? "text/plain");
            }
            var controller = "api/tellavel/";
            // The location is plain concatenation, so baseUri must end with a slash: base "B/" and
            // relative "x" give "B/api/tellavel/x".
            outMessage.Headers.Location = new System.Uri(baseUri + controller + relativeUrl);
            return outMessage;
        }

        public static string CreateHealthCheckRequestLink(string licenseData)
        {
            // Null license data is read as empty, so missing keys give an empty serial number and
            // customer.
            var ini = INIFile.FromMemory(licenseData ?? string.Empty);
            string serialNo = ini.GetString("General", "SerialNo", string.Empty);
            string customer = ini.GetString("General", "Customer", string.Empty);

            // Subject and body are percent-escaped, so the CRLF in the body becomes %0D%0A.
            return @"mailto:license-service@licensing.example" +
                   @"?subject=" + System.Uri.EscapeDataString("Request health check license") +
                   @"&body=" + System.Uri.EscapeDataString($"Serial number: {serialNo}\r\nCustomer: {customer}");
        }
    }
}
