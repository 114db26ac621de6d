/*
 * Returns the called controller action as a string.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Diagnostics
{
  public interface ICalledControllerActionService
  {
    string GetCalledControllerAction();
  }
}
