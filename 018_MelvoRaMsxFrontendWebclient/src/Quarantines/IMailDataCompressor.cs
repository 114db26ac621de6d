/*
 * Turns raw mail bytes into compressed bytes, given the quarantine item, its location item and its
 * details.
 */
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public interface IMailDataCompressor
    {
        byte[] Compress(byte[] bin, QuarantineItem item, LocItem locItem, LocItemDetails locDetails);
    }
}
