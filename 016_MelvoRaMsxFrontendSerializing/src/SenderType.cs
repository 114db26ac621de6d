/*
 * Three sender choices, numbered implicitly 0 to 2 in order.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public enum SenderType
    {
        Smtp,
        Mail,
        Both
    }
}
