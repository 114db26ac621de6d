/*
 * Decides, with a single bool, whether the given user may have access.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IAuthorization
    {
        bool AllowAccess(User user);
    }
}
