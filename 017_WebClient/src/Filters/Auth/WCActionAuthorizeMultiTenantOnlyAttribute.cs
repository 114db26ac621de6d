using System.Web.Http.Filters;
using MelvoRa.Gemini;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive
  /// </summary>
  public class WCActionAuthorizeMultiTenantOnlyAttribute : ActionFilterAttribute
  {
  }
}
