/*
 * Builds an IActionProcessor for a username, with a flag saying whether an access check is needed.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public interface IActionProcessorsFactory
{
    IActionProcessor CreateActionProcessor(string username, bool accessCheckNeeded);
}
