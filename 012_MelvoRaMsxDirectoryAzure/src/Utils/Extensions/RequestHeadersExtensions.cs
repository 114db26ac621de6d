using Microsoft.Graph;
using Microsoft.Kiota.Abstractions;

namespace MelvoRa.Msx.Directory.Azure.Utils.Extensions
{
    /// <summary>
    /// Extension methods of <see cref="RequestHeaders"/>.
    /// </summary>
    public static class RequestHeadersExtensions
    {
        /// <summary>
        /// Adds a consistency level 'eventual' to the request headers.
        /// </summary>
        /// <param name="headers">Request headers.</param>
        /// <returns>The passed <see cref="RequestHeaders"/> instance.</returns>
        public static RequestHeaders AddConsistencyLevelEventual(this RequestHeaders headers)
        {
            // Add is used rather than a replace, so calling this twice on the same headers can add
            // the value twice.
            headers.Add("ConsistencyLevel", "eventual");
            return headers;
        }
    }
}
