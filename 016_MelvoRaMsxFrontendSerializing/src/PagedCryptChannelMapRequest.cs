/*
 * Extends AbstractPagedRequest with a CryptChannelMapFilter. The filter has no initializer and
 * stays null until it is set.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public class PagedCryptChannelMapRequest : AbstractPagedRequest
    {
        public CryptChannelMapFilter Filter { get; set; }
    }
}
