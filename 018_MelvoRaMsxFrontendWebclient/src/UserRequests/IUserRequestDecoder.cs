using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    /// <summary>
    /// Provides functionality to read and encode user request data.
    /// </summary>
    public interface IUserRequestDecoder
    {
        /// <summary>
        /// Decodes a user request identified by query id.
        /// </summary>
        /// <param name="ver">The version information.</param>
        /// <param name="id">The unique identifier for the user request.</param>
        /// <param name="requestBaseUri">The base URI of the request.</param>
        /// <returns>The decrypted data.</returns>
        DecryptedData DecodeRequest(long ver, string id, string requestBaseUri);
    }
}
