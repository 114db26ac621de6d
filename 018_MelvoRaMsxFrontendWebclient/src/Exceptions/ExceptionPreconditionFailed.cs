/*
 * Exception mapped to HTTP 412 Precondition Failed. The single-argument constructor leaves the
 * domain as an empty string through the base constructors.
 */
using System.Net;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 412 PreconditionFailed
    /// </summary>
    public class ExceptionPreconditionFailed : ExceptionStatusCode
    {
        public ExceptionPreconditionFailed(string description)
            : base(HttpStatusCode.PreconditionFailed, description)
        {
        }

        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionPreconditionFailed(string domain, string description)
            : base(HttpStatusCode.PreconditionFailed, domain, description)
        {
        }
    }
}
