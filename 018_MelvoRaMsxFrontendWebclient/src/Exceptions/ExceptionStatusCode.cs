using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception, die beim Senden einer Response an den Client aufgefangen wird.
    ///     Damit lässt sich eine Response mit einem gezielten Statuscode erstellen.
    /// </summary>
    public class ExceptionStatusCode : ExceptionWeb
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionStatusCode(long code, string description)
            : this(LongToStatusCode(code), description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionStatusCode(HttpStatusCode code, string description)
            : this(code, string.Empty, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionStatusCode(long code, string domain, string description)
            : this(LongToStatusCode(code), domain, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionStatusCode(HttpStatusCode code, string domain, string description)
            : base(code, domain, description)
        {
        }

        /// <summary>
        /// Converts a numeric code into HttpStatusCode; any value the enum does not define becomes
        /// 500 rather than an unnamed status. For example 404 stays NotFound, 499 becomes
        /// InternalServerError.
        /// </summary>
        private static HttpStatusCode LongToStatusCode(long status)
        {
            // The cast to int truncates a long beyond the int range before the check, so such a
            // value is tested in its truncated form.
            if (!System.Enum.IsDefined(typeof(HttpStatusCode), (int) status))
            {
                return HttpStatusCode.InternalServerError;
            }
            
            return (HttpStatusCode) status;
        }
    }
}
