/*
 * Adds no state; forwards domain and description unchanged to the base Exception constructor.
 */
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Directory
{
    public class ExceptionNotImplemented : Exception
    {
        public ExceptionNotImplemented(string domain, string description) : base(domain, description)
        {
        }
    }
}
