/*
 * Not-found error with a fixed message for a quarantine item that could not be located.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public class ItemNotFoundException : ExceptionNotFound
    {
        public ItemNotFoundException() : base("Item was not found")
        {
        }
    }
}
