using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Directory
{
    /// <summary>
    /// Exception resolves to MelvoRa.Msx.Directory.Exception, the directory base exception.
    /// </summary>
    public class ExceptionInvalid : Exception
    {
        public ExceptionInvalid(string domain, string description) : base(domain, description)
        {
        }
    }
}
