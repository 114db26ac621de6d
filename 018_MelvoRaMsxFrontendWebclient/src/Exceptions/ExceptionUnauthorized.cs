using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 401 Unauthorized
    /// </summary>
    public class ExceptionUnauthorized : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionUnauthorized(string description)
            : base(HttpStatusCode.Unauthorized, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionUnauthorized(string domain, string description)
            : base(HttpStatusCode.Unauthorized, domain, description)
        {
        }
    }
}
