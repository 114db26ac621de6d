using MelvoRa.Msx.Frontend.Webclient.Contracts;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    /// <summary>
    /// User Request Json Result.
    /// </summary>
    public class ResponseUserRequest : ResponseJson
    {
        /// <summary>
        /// Gets the type.
        /// </summary>
        public string Type => GetType().Name;
    }
}
