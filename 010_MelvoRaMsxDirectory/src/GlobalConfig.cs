namespace MelvoRa.Msx.Directory
{
    using System.Net;

    /// <summary>
    /// Global Config for (at the moment only) the http proxy server.
    /// </summary>
    public static class GlobalConfig
    {
        /// <summary>
        /// Gets or sets WebProxy that will be used on certain connections including HTTP Call for fetching the JWT Token for Azure and validation of the token
        /// including the validation of the JWKS Endpoints.
        /// </summary>
        public static IWebProxy WebProxy { get; set; }
    }
}
