/*
 * Turns any exception into a web exception answering 500, with the called controller action as
 * domain and the exception's message as text; when convertDetails is set, the values of the
 * exception's Data are also copied into Details.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace WebClient.Exceptions
{
  /// <summary>
  /// Some other exception converted
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1032: Implement aggregated exception constructors", Justification = "not needed, because thrown by  ExceptionConverter"), SuppressMessage("Microsoft.Design", "CA1051: Protected instance fields only", Justification = "not needed, because thrown by  ExceptionConverter")]
  public sealed class ExceptionConverted : ExceptionWebWrapper
  {
    /// <inheritdoc />
    public ExceptionConverted( Exception ex, bool convertDetails = false)
      : base(HttpStatusCode.InternalServerError, WebClient.Diagnostics.CalledControllerHelper.CalledControllerAction, ex.Message)
    {
      var exceptionType = ex.GetType();
      var convertedName = "[Converted] " + exceptionType.FullName;

      if (convertDetails)
      {
        // Only the values are kept, not the keys, one per line in the order Data enumerates them:
        // values 7 and "x" give "7\r\nx".
        Details = string.Join("\r\n", ex.Data.Values.Cast<Object>().Select( d => d.ToString()));
      }

    }

  }
}
