using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 403 Forbidden
    /// </summary>
    public class ExceptionForbidden : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionForbidden(string description)
            : base(HttpStatusCode.Forbidden, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionForbidden(string domain, string description)
            : base(HttpStatusCode.Forbidden, domain, description)
        {
        }
    }
}
