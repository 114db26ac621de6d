/*
 * Selects whether an action processor handles items asynchronously or synchronously.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public enum ProcessingBehaviour
{
    ProcessAsync,
    ProcessSync
}
