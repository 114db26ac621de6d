/*
 * Not-found error for a quarantine item whose details could not be loaded; the message includes
 * the item's ObjectID so the failing item can be identified.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public class ItemDetailsNotFoundException : ExceptionNotFound
{
    public ItemDetailsNotFoundException(QuarantineItem item) : base(CreateDescription(item))
    {
    }

    private static string CreateDescription(QuarantineItem item)
    {
        return $"Could not load details for item {item.ObjectID}";
    }
}
