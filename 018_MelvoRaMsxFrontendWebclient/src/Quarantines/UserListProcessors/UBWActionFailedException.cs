using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    /// <summary>
    /// Provides specific exception to act, if the Userbasedwhitelist ActionScript fails
    /// </summary>
    /// <seealso cref="MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServerError" />
    internal class UBWActionFailedException : ExceptionServerError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UBWActionFailedException"/> class.
        /// </summary>
        internal UBWActionFailedException()
            :base("User list action failed")
        {

        }
    }
}
