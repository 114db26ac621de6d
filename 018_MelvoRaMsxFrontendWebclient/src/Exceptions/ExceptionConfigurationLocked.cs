using System;
using System.Net;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    ///     Exception endet mit 412 PreconditionFailed
    /// </summary>
    public class ExceptionConfigurationLocked : ExceptionStatusCode
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionConfigurationLocked(string description)
            : base(HttpStatusCode.PreconditionFailed, description)
        {
        }
    }
}
