using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using WebClient.Diagnostics;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive
  /// </summary>
  internal class WCActionModifiesConfigAttribute : ActionFilterAttribute
  {
    /// <summary>
    /// Defaults to false.
    /// </summary>
    public bool DisableLockCheck { get; set; }
  }
}
