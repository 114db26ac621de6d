/*
 * Two dispositions, numbered implicitly 0 and 1 in declaration order.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public enum ContentDisposition
    {
        Attachment,
        Inline,
    }
}
