/*
 * Exception carrying the location and item ids of a quarantine item whose lookup returned nothing.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Tasks
{
    public class QuarantineItemNotFoundException : Exception
    {
        public QuarantineItemNotFoundException(long locationId, long itemId) : base(
            $"Quarantine item with id '{itemId}' not found in quarantine '{locationId}'!")
        {
        }
    }
}
