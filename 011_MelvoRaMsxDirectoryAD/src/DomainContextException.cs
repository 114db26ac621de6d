using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// The exception that is thrown when an error occurs while using the directory.
  /// </summary>
  [Serializable]
  [ComVisible(true)]
  public class DomainContextException : SystemException
  {
    /// <summary>
    /// Serializable, with the standard exception constructors including the one used for
    /// deserialization.
    /// </summary>
    public DomainContextException() { }

    public DomainContextException(string message)
      : base(message) { }

    public DomainContextException(string message, System.Exception innerException)
      : base(message, innerException) { }

    protected DomainContextException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }
  }
}
