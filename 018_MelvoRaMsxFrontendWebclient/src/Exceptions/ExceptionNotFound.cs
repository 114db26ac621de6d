using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 404 NotFound
    /// </summary>
    public class ExceptionNotFound : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionNotFound(string description)
            : base(HttpStatusCode.NotFound, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionNotFound(string domain, string description)
            : base(HttpStatusCode.NotFound, domain, description)
        {
        }
    }
}
