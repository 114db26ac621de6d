using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 400 BadRequest
    /// </summary>
    public class ExceptionBadRequest : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionBadRequest(string description)
            : base(HttpStatusCode.BadRequest, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionBadRequest(string domain, string description)
            : base(HttpStatusCode.BadRequest, domain, description)
        {
        }
    }
}
