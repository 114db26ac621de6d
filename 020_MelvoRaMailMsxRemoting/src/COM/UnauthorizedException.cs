using System.Runtime;

namespace MelvoRa.Mail.Msx.Remoting.COM
{
    /// <summary>
    /// Holds information about an <see langword="exception"/> that was caused by an unauthorized access.
    /// </summary>
    internal class UnauthorizedException : Exception
    {
        /// <summary>
        /// Constructs an exception for unauthorized access.
        /// </summary>
        /// <param name="what">If possible, contains information about the reason for this exception.</param>
        internal UnauthorizedException(string what)
            : base(what, Exception.RetCodes.Unauthorized)
        { }
    }
}
