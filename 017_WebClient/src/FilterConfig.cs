/*
 * Registers HandleErrorAttribute as the only global MVC filter for unhandled action exceptions.
 */
using System.Web.Mvc;

namespace WebClient
{
  public class FilterConfig
  {
    public static void RegisterGlobalFilters(GlobalFilterCollection filters)
    {
      filters.Add(new HandleErrorAttribute());
    }
  }
}
