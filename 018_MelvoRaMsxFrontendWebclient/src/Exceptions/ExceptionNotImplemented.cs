using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 501 NotIpemented
    /// </summary>
    public class ExceptionNotImplemented : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionNotImplemented(string description) : base(HttpStatusCode.NotImplemented, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionNotImplemented(string domain, string description)
            : base(HttpStatusCode.NotImplemented, domain, description)
        {
        }
    }
}
