using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 500 InternalServerError
    /// </summary>
    public class ExceptionServerError : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionServerError(string description)
            : base(HttpStatusCode.InternalServerError, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionServerError(string domain, string description)
            : base(HttpStatusCode.InternalServerError, domain, description)
        {
        }
    }
}
