/*
 * Writes an error status onto the current ASP.NET response. The shorter overloads take the domain
 * from the called controller action, and all of them reach the three-argument one.
 */
using System.Net;
using System.Web;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using WebClient.Diagnostics;

namespace WebClient.Quarantines
{
  /// <inheritdoc />
  public class LegacyResponseStatusHelper : IResponseStatusHelper
  {
    #region Implementation of IResponseStatusHelper

    /// <inheritdoc />
    public void SendErrorCode( HttpStatusCode code, string description)
    {
      SendErrorCode( (int)code, CalledControllerHelper.CalledControllerAction, description);
    }

    /// <inheritdoc />
    public void SendErrorCode( int code, string description)
    {
      SendErrorCode(code, CalledControllerHelper.CalledControllerAction, description);
    }

    /// <inheritdoc />
    public void SendErrorCode( int code, string domain, string description)
    {
      HttpResponse response = HttpContext.Current.Response;
      response.StatusCode        = code;
      // Code 404, domain "D" and description "gone" give status 404 with the description "[D]
      // gone"; HttpContext.Current must be set.
      response.StatusDescription = "[" + domain + "] " + description;
    }
    #endregion
  }
}
