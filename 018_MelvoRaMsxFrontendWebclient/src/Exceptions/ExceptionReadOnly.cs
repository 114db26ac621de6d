using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Exceptions
{
    /// <summary>
    /// An exception inheriting from ExceptionForbidden, used when a readonly manager object was being changed.
    /// </summary>
    public class ExceptionReadOnly : ExceptionForbidden
    {
        /// <summary>
        ///     Erzeugung
        /// </summary>
        public ExceptionReadOnly(string domain) : base("READONLY", $"Request '{domain}' not allowed.")
        {

        }
    }
}
