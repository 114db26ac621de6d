using Gbs.Csb.Exceptions;

namespace MelvoRa.Msx.Directory
{
    /// <summary>
    /// Exception resolves to Gbs.Csb.Exceptions.Exception; adding using System would make it
    /// ambiguous.
    /// </summary>
    public class ExceptionInvalid : Exception
    {
        public ExceptionInvalid(string domain, string description) : base(domain, description)
        {
        }
    }
}
